/*
 * Star fruit enemy that follows a Bezier path built from its spawn point, across to the mirrored
 * side and lower down. It starts at a reduced speed with its collider off. Once its y falls below
 * the third control point it recentres its skeleton, restores full speed and becomes hittable.
 * After that it dies when it rises above its starting height. Start builds the path, FixedUpdate
 * advances an iterator along it, and DieListener destroys the detached path object.
 */
using System;
using UnityEngine;

public class Enemies_StarFruit : EnemiesBaseAI { 
	public BezierSplineComponent Path;
	private BaseSpline.SplineIterator Path_Iterator;
	private float OriginSpeed;

	private bool OnAppear;
	
	void Start () {
		if (collider != null) collider.enabled = false;

		OriginSpeed = MovingSpeed;
		// Speed is cut by StartFruit_BackSpeedRate until the appear check in FixedUpdate restores
		// OriginSpeed.
		MovingSpeed *= CVEnemies.StartFruit_BackSpeedRate;

		// The path is detached and placed at the origin so that spline points written from world
		// positions are not shifted by the enemy's own movement.
		Path.transform.parent = null;
		Path.transform.position = Vector3.zero;

		Path_Iterator = Path.Spline.GetIterator();
		Path_Iterator.SetTransform(Path.transform);

		CreatePath();

		skeletonEnemy.CustomAnim("star_back_idle", true);
	}

	private void CreatePath() {
		Vector3 TmpPos = Vector3.zero;
		//======================================================================
		// Left
		Path.Spline.m_points[0].m_point = TfMy.position;
		Path.Spline.m_points[1].m_point = Path.Spline.m_points[0].m_point;
		Path.Spline.m_points[1].m_point.x = 0;
		//======================================================================
		// Right
		Path.Spline.m_points[2].m_point = TfMy.position;
		Path.Spline.m_points[2].m_point.x *= -1;
		// The mirrored point is lowered by a random width scaled by ScreenRate, so the return leg
		// runs below the outgoing one.
		Path.Spline.m_points[2].m_point.y -= (UnityEngine.Random.Range(CVEnemies.StartFruit_CircleMinWidth, CVEnemies.StartFruit_CircleMaxWidth) * Mng_Resolution.ScreenRate);
		//======================================================================
		// Left
		Path.Spline.m_points[3].m_point = Path.Spline.m_points[2].m_point;
		Path.Spline.m_points[3].m_point.x = 0;
		//======================================================================
        Path.Spline.Build();
		//======================================================================
		Path_Iterator.SetOffset(0.0f);
		// Stepping once before aiming gives SetMovingDirection a target just ahead of the spawn
		// rather than the spawn itself.
		Path_Iterator.Iterate(MovingSpeed * Time.deltaTime * Mng_Timer.TimeScale);

		SetMovingDirection(Path_Iterator.GetPosition());
	}

    void FixedUpdate() {
        //====================================================================
        // Move Me
        if (IsMoving) {
			Path_Iterator.Iterate(MovingSpeed * Time.deltaTime * Mng_Timer.TimeScale);
			SetMovingDirection(Path_Iterator.GetPosition());
            MoveToTargetPos();

			if (!OnAppear) {
				if (transform.position.y < Path.Spline.m_points[2].m_point.y) {
					skeletonEnemy.transform.localPosition = Vector3.zero;
                    MovingSpeed = OriginSpeed;
					OnAppear = true;
					collider.enabled = true;
					BeMoving();
				}
			}
			else {
				if (!collider.enabled) return;
				if (transform.position.y > Path.Spline.m_points[0].m_point.y) {
					Die(0.0f);
				}
			}
        }
        else {
            WaitInAttack();
        }
        //====================================================================
        CheckDamagedState();
    }

	public override void DieListener() {
        Mng_Audios.instance.OneShotAudio("Sounds/40_Play/BigGoldenAppleDie", false);

		if (Path.gameObject != null) Destroy(Path.gameObject);
	}
} 
