/*
 * Spreads a ring of particle sprites outward at evenly spaced angles from a random starting angle,
 * and speeds them up each physics step. A particle that still has a parent is detached and given
 * one more second of life once its x position fails the resolution manager's bounds check. The
 * whole object is scheduled for destruction three seconds after start, or earlier from
 * DestroyParticles.
 */
using UnityEngine;

public class JuiceBossBomb : MonoBehaviour {
		
	public PackedSprite[]	PS_Particles;
	public float			MovingSpeed;
	public float			Acceleration;
	private Vector3[]		Direction;

	void Start () {
		MovingSpeed *= Mng_Resolution.ScreenRate;
		Acceleration *= Mng_Resolution.ScreenRate;
		this.Direction = new Vector3[this.PS_Particles.Length];
		float FirstAngle = Random.Range( 0.0f, 360.0f );
		// With four particles AngleRate is 90, so they face FirstAngle, +90, +180 and +270.
		float AngleRate = 360.0f / this.PS_Particles.Length;
		for( int i = 0; i < this.Direction.Length; ++i ) {
			this.PS_Particles[i].transform.rotation = Quaternion.Euler( 0, 0, FirstAngle );
			FirstAngle += AngleRate;
			// The rotated sprite's up vector is stored as its fixed world-space travel direction.
			this.Direction[i] = this.PS_Particles[i].transform.up;
		}
		GameObject.Destroy( gameObject, 3.0f );
	}
	
	void FixedUpdate () {
		this.MovingSpeed += Time.deltaTime * this.Acceleration;
		for( int i = 0; i < this.PS_Particles.Length; ++i ) {
			if( this.PS_Particles[i] != null ) {
				// DestroyParticles clears the parent, so this check cannot detach the same
				// particle twice.
				if( this.PS_Particles[i].transform.parent != null ) {
					if( Mng_Resolution.CheckOut( this.PS_Particles[i].transform.position.x, 1.25f ) ) {
						DestroyParticles( this.PS_Particles[i].gameObject );
					}
				}
				this.PS_Particles[i].transform.Translate( this.Direction[i] * Time.deltaTime * this.MovingSpeed, Space.World );
			}
		}
	}

	private void DestroyParticles( GameObject GO ) {
		GO.transform.parent = null;
		Destroy( GO, 1.0f );
		bool NoParticleLeft = true;
		for( int i = 0; i < this.PS_Particles.Length; ++i ) {
			if( this.PS_Particles[i] != null ) {
				NoParticleLeft = false;
				break;
			}
		}
		if( NoParticleLeft ) {
			Destroy( this.gameObject );
		}
	}
}
