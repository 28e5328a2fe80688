/*
 * Accumulates a UV offset at uvAnimationRate per second and sets it as the offset of the texture
 * textureName on the material at materialIndex of this object's Renderer. At the default rate, x
 * grows by one each second.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour {

	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";

	Vector2 uvOffset = Vector2.zero;

	void LateUpdate () {
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		GetComponent<Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
	}
}
