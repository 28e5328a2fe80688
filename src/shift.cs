using UnityEngine;

public class shift : MonoBehaviour {
	public GameObject t;
	public Material[] materials ;

	// Use this for initialization
	void Start () {
		materials = new Material[11];
		for(int i=0;i<materials.Length;i++){
		materials[i]=t.transform.GetComponent<Renderer>().materials[i];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
