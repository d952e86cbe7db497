/*
 * Steers the object by device tilt: Start records the starting position and direction sign, then
 * each FixedUpdate damps the stored position and adds scaled acceleration.
 */
using UnityEngine;
using System.Collections;

public class MoveIt : MonoBehaviour {

	public bool reversedirection;
	public bool freezeY;
	public float deceleration = 0.4f;
	public float sensitivity = 60;
	
	// Private integers
	private int direction = 1;
	
	// Private Vector3 variables
	private Vector3 v = Vector3.zero;
	
	IEnumerator Start () {
		
		if(reversedirection) {
			direction = -1;
		}
		
		v = this.transform.position;
		
		yield return null;
		
	} // Start()
	
	void FixedUpdate() {
		
		// For example, with x=10, deceleration 0.4, tilt 0.5 and sensitivity 60, the result is 4 +
		// 30 = 34.
		v.x = (v.x * deceleration) + (Input.acceleration.x * sensitivity) * direction;
		
		if(!freezeY) {
			v.y = (v.y * deceleration) + (Input.acceleration.y * sensitivity) * direction;
		}
		
		this.transform.position = v;
		
	} // FixedUpdate()
	
} // class MoveIt
