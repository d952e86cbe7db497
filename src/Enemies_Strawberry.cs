/*
 * Strawberry enemy with two movement modes. Horizontal ones hide their path and rush at once
 * toward the mirrored x of their spawn. Path ones get a Bezier route from CreatePath,
 * CreatePathByTargeting or CopyPath. They first fly straight to the route's start, then follow it
 * control point by control point. After passing TurningPointIndex, a strawberry with no group
 * warns and rushes to FinalPos. A grouped one (GroupIndex >= 0) sets OnReadyToRush and holds still
 * until StartRush is called.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Enemies_Strawberry : EnemiesBaseAI { 
	public BezierSplineComponent Path;
	private BaseSpline.SplineIterator Path_Iterator;

	private bool Rush;
	private bool Warning;

	public bool OnPath;
	public int CurrentPointIndex;
	public int TurningPointIndex;
	
	public bool IsHorizontal;
	public Vector3 FinalPos;

	/// <summary>
	/// Set when a grouped strawberry passes its turning point; while true, path following stops and
	/// it waits.
	/// </summary>
	public bool OnReadyToRush;	// behaviour independence
	/// <summary>
	/// A non-negative value marks group membership; a negative value makes the strawberry warn and
	/// rush on its own.
	/// </summary>
	public int GroupIndex;

	//========================================================================
	// Override Func.
    public override void InitListener() {
		Warning = false;
        Rush = false;
		CurrentPointIndex = 0;
		OnPath = false;
		OnReadyToRush = false;

		if (IsHorizontal) {
			Path.gameObject.SetActive(false);

			Vector3 TmpPos = transform.position;
			TmpPos.x *= -1;
			SetMovingDirection(TmpPos);

			StartRush();
		}
    }
	//------------------------------------------------------------------------
	// Behaviour independence
	public void SetGroupIndex(int TmpGroupIndex) {
		GroupIndex = TmpGroupIndex;
		OnReadyToRush = false;
	}
	//------------------------------------------------------------------------
	private void InitMyPath() {
		Path.gameObject.SetActive(true);

		// Unparenting, zeroing and unscaling the path keeps the points written below from being
		// shifted or scaled by a parent.
		Path.transform.parent = null;
		Path.transform.position = Vector3.zero;
		Path.transform.localScale = Vector3.one;
		
		Path_Iterator = Path.Spline.GetIterator();
		Path_Iterator.SetTransform(Path.transform);
	}

	private Vector3 GetFinalPos() {
		return Spawner_Enemies.instance.GetRandomSpawnPosAtBottomInRect(1.0f, 0.5f, 0.5f);
	}

	public void CreatePath(LevelOfDifficulty lod) {
		FinalPos = GetFinalPos();

		InitMyPath();

		Vector3 TmpPos = Vector3.zero;

		// Easy adds two random waypoints, the second higher, and turns after point 2. Normal and
		// Hard add one waypoint, Normal higher, and turn after point 1. Every later control point
		// is set to FinalPos.
		switch (lod) {
			case LevelOfDifficulty.Easy:
				TmpPos = Vector3.zero;
				//==============================================================
				// 1. First Point
				TmpPos.x = UnityEngine.Random.Range(-Screen.width * 0.4f, Screen.width * 0.4f);
				TmpPos.y = UnityEngine.Random.Range(Screen.height * 0.15f, Screen.height * 0.2f);
				Path.Spline.m_points[1].m_point = TmpPos;
				//==============================================================
				// 2. Second Point
				TmpPos.x = UnityEngine.Random.Range(-Screen.width * 0.4f, Screen.width * 0.4f);
				TmpPos.y = UnityEngine.Random.Range(Screen.height * 0.25f, Screen.height * 0.4f);
				Path.Spline.m_points[2].m_point = TmpPos;
				//==============================================================
				// Other points
				Path.Spline.m_points[0].m_point = TfMy.position;
				for (int i=3; i < Path.Spline.m_points.Count; ++i) {
					Path.Spline.m_points[i].m_point = FinalPos;
				}

				TurningPointIndex = 2;
				break;
			case LevelOfDifficulty.Normal:
				TmpPos = Vector3.zero;
				//==============================================================
				// 1. First Point
				TmpPos.x = UnityEngine.Random.Range(-Screen.width * 0.35f, Screen.width * 0.35f);
				TmpPos.y = UnityEngine.Random.Range(Screen.height * 0.3f, Screen.height * 0.4f);
				//==============================================================
				// Other points
				Path.Spline.m_points[0].m_point = TfMy.position;
				Path.Spline.m_points[1].m_point = TmpPos;
				for (int i=2; i < Path.Spline.m_points.Count; ++i) {
					Path.Spline.m_points[i].m_point = FinalPos;
				}

				TurningPointIndex = 1;
				break;
			case LevelOfDifficulty.Hard:
				TmpPos = Vector3.zero;
				//==============================================================
				// 1. First Point
				TmpPos.x = UnityEngine.Random.Range(-Screen.width * 0.35f, Screen.width * 0.35f);
				TmpPos.y = UnityEngine.Random.Range(Screen.height * 0.2f, Screen.height * 0.3f);
				//==============================================================
				// Other points
				Path.Spline.m_points[0].m_point = TfMy.position;
				Path.Spline.m_points[1].m_point = TmpPos;
				for (int i=2; i < Path.Spline.m_points.Count; ++i) {
					Path.Spline.m_points[i].m_point = FinalPos;
				}

				TurningPointIndex = 1;
				break;
		}
		//----------------------------------------------------------------------
		CompleteCreateMyPath();
	}
	//------------------------------------------------------------------------
	// CutScene
	public void CreatePathByTargeting(List<Vector2> listPath) {
		InitMyPath();		
		//----------------------------------------------------------------------
		Vector3 TmpPos = GetFinalPos();
		//======================================================================
		Path.Spline.m_points[0].m_point = TfMy.position;
		// Each 0 to 1 entry is offset by 0.5 and scaled by the screen size, so (0.5, 0.5) maps to
		// (0, 0) and (1, 1) to half the width and height. Entry i fills point i+1, so the spline
		// needs more points than the list has entries.
		for (int i=0; i < listPath.Count; ++i) {
			TmpPos = new Vector3((listPath[i].x-0.5f)*Screen.width, (listPath[i].y-0.5f)*Screen.height, 0);

			Path.Spline.m_points[i+1].m_point = TmpPos;
			// The turning index ends as Count - 1; for example, three entries fill points 1 to 3
			// and give index 2.
			if (i == listPath.Count - 1) 
				TurningPointIndex = i;
		}
		//======================================================================
		FinalPos = TmpPos;
		for (int i=listPath.Count; i < Path.Spline.m_points.Count; ++i) {
			Path.Spline.m_points[i].m_point = FinalPos;
		}
		//----------------------------------------------------------------------
		CompleteCreateMyPath();
    }
	//------------------------------------------------------------------------
	public void CopyPath(BezierSplineComponent TmpPath, int TmpTurningPointIndex, Vector3 relativePos) {
		InitMyPath();
		//----------------------------------------------------------------------
		Path.Spline.m_points[0].m_point = TfMy.position;
		for (int i=1; i < Path.Spline.m_points.Count; ++i) {
			// Interior points are the source points shifted by relativePos, but the last one is
			// copied unshifted and becomes FinalPos, so copies share one end position.
			if (i == Path.Spline.m_points.Count - 1) {
				FinalPos = TmpPath.Spline.m_points[i].m_point;
				Path.Spline.m_points[i].m_point = FinalPos;
			}
			else {
				Path.Spline.m_points[i].m_point = TmpPath.Spline.m_points[i].m_point + relativePos;
			}
		}
		//----------------------------------------------------------------------
		TurningPointIndex = TmpTurningPointIndex;
		//----------------------------------------------------------------------
		CompleteCreateMyPath();
    }
	//========================================================================
	private void CompleteCreateMyPath() {
		// Rebuilds the spline, rewinds the iterator and steps it once, so the first movement
		// target lies just ahead of point 0.
		Path.Spline.Build();
		Path_Iterator.SetOffset(0.0f);
		Path_Iterator.Iterate(MovingSpeed * Time.deltaTime * Mng_Timer.TimeScale);

		SetMovingDirection(Path_Iterator.GetPosition());
	}
	//========================================================================
    void FixedUpdate() {
		if (!collider.enabled) return;
        //====================================================================
        // Move Me
        if (IsMoving) {
			if (!IsHorizontal) {
				// Until OnPath is set, the strawberry heads straight for point 0 and joins the
				// path once within 40 times ScreenRate of it.
				if (OnPath) {
					if (!Rush) {
						if (!OnReadyToRush) {
							Path_Iterator.Iterate(MovingSpeed * Time.deltaTime * Mng_Timer.TimeScale);
							SetMovingDirection(Path_Iterator.GetPosition());
							MoveToTargetPos();

							// The same radius around the current control point moves on to the
							// next one; passing TurningPointIndex ends path following.
							if (Vector3.Distance(TfMy.position, Path.Spline.m_points[CurrentPointIndex].m_point) < 40.0f * Mng_Resolution.ScreenRate) {
								CurrentPointIndex ++;
								if (CurrentPointIndex > TurningPointIndex) {
									//------------------------------------------
									// Behaviour independence
									if (GroupIndex >= 0) {
										OnReadyToRush = true;
									}
									else {
										PlayAudioWarning();
										StartRush();
									}
									//------------------------------------------
								}
							}
						}
					}
					else {
						// While rushing, the path is ignored and MoveToTargetPos receives
						// Strawberry_SpeedUpRate toward FinalPos.
						SetMovingDirection(FinalPos);
						MoveToTargetPos(CVEnemies.Strawberry_SpeedUpRate);
					}
				}
				else {
					SetMovingDirection(Path.Spline.m_points[0].m_point);
					MoveToTargetPos();

					if (Vector3.Distance(TfMy.position, Path.Spline.m_points[0].m_point) < 40.0f * Mng_Resolution.ScreenRate) {
						OnPath = true;
					}
				}
			}
			else {
                MoveToTargetPos();
				CheckOut(1.2f);
			}
        }
        else {
            WaitInAttack();
        }
        //====================================================================
        CheckDamagedState();
    }
    //========================================================================
	public void StartRush() {
		// The Rush guard lets StartRush run only once, so the voice clip and the PlayAudioRush
		// scheduled 0.25 s later play a single time.
		if (Rush) return;

        Rush = true;
        // The integer Random.Range excludes its maximum, so the suffix is 0, 1 or 2; the warning
        // clip uses 0 or 1.
        Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[] { "Sounds/Voice/Enemies/Strawberry/Wow", UnityEngine.Random.Range(0, 3).ToString() }), false);
        CancelInvoke("PlayAudioRush");
        Invoke("PlayAudioRush", 0.25f);
	}

    private void PlayAudioWarning() {
        Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[] { "Sounds/Voice/Enemies/Strawberry/Warning", UnityEngine.Random.Range(0, 2).ToString() }), true);
    }

    private void PlayAudioRush() {
        Mng_Audios.instance.OneShotAudio("Sounds/Voice/Enemies/Strawberry/Rush", true);
    }

    public override void DieListener() {
		if (Path.gameObject != null) Path.gameObject.SetActive(false);
	}
} 
