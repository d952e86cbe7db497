/*
 * Places its object once at a random position, with the screen centre as origin, and at a fixed
 * depth on start, then removes this component.
 */
using UnityEngine;

public class InitBGObject : MonoBehaviour {

	public float MinWidthRate;
	public float MaxWidthRate;
	public float MinHeightRate;
	public float MaxHeightRate;
	public float Layer;

	void Start() {
		Vector3 vecPos = Vector3.zero;
		// A rate of 0.5 gives the centre, so rate 0.75 on an 800-pixel-wide screen gives x = 200.
		vecPos.x = ( Random.Range( this.MinWidthRate, this.MaxWidthRate ) - 0.5f ) * Screen.width;
		vecPos.y = ( Random.Range( this.MinHeightRate, this.MaxHeightRate ) - 0.5f ) * Screen.height;
		vecPos.z = this.Layer;
		this.transform.position = vecPos;
		Destroy( this );
	}
}
