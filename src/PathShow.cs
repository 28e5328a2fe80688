/*
 * Draws editor gizmo lines joining this object's child transforms in hierarchy order.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
        
	public Transform[] AllPaths;

	public Color Cgizmoz;

	void OnDrawGizmos(){
			
				AllPaths = this.transform.GetComponentsInChildren<Transform>();


		for(int j = 0; j < AllPaths.Length; j++){

			
			// Index 0 is this object itself, so lines start at j 2, joining child 1 to child 2 and
			// onward.
			if(j>1 && AllPaths[j] != this.transform){
				Gizmos.DrawLine(AllPaths[j-1].position, AllPaths[j].position);
			}
			
			

		}

	}
		
		
		
}
