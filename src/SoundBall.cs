using UnityEngine;

/// <summary>
/// The SATI's sound ball: it waits at the SATI until Mng_Controller fires it, then flies along the
/// aimed path and straight on past its end, damaging each enemy it touches every step it touches
/// it, until it has flown MaxLength or left the screen.
/// </summary>
public class SoundBall : MonoBehaviour
{
	public float Speed = 500f;		// 초당 이동 거리 
	public float Radius = 50f;		// 닿는 거리 

	private BaseSpline path;
	private Vector3 EndDirection;
	private float Damage;
	private float MaxLength;
	private float Travelled;
	private bool Fired;

	/// <summary>
	/// The ball keeps its own copy of the path (the aim is drawn again for the next shot).
	/// </summary>
	public void Fire(BezierSplineComponent TmpPath, float TmpDamage, float SizeRate, float TmpMaxLength)
	{
		path = new BaseSpline(TmpPath.Spline.m_points.Count, false);
		for(int a = 0 ; a < path.m_points.Count ; a++)
		{
			path.m_points[a].m_point = TmpPath.transform.TransformPoint(TmpPath.Spline.m_points[a].m_point);
		}
		path.Build();
		EndDirection = (path.GetPositionAtDistance(path.Length) - path.GetPositionAtDistance(path.Length - 1f)).normalized;
		Damage = TmpDamage;
		Radius *= SizeRate;
		transform.localScale = Vector3.one * SizeRate;
		MaxLength = TmpMaxLength;
		Travelled = 0f;
		Fired = true;
		Mng_Controller.CurrentSoundWaveCount++;
	}

	void FixedUpdate()
	{
		if(!Fired)
		{
			return;
		}
		Travelled += Speed * Mng_Resolution.ScreenRate * Time.deltaTime;
		if(Travelled <= path.Length)
		{
			transform.position = path.GetPositionAtDistance(Travelled);
		}
		else
		{
			transform.position = path.GetPositionAtDistance(path.Length) + EndDirection * (Travelled - path.Length);
		}
		foreach(EnemiesBaseAI enemy in FindObjectsOfType(typeof(EnemiesBaseAI)))
		{
			if(Vector3.Distance(enemy.transform.position, transform.position) <= Radius * Mng_Resolution.ScreenRate)
			{
				enemy.OnDamage(Damage, transform.position, transform.rotation, false, false);
			}
		}
		// 화면 밖으로 나가면 끝 
		bool IsOut = Mathf.Abs(transform.position.x) > Screen.width * 0.5f + Radius || Mathf.Abs(transform.position.y) > Screen.height * 0.5f + Radius;
		if(Travelled >= MaxLength || IsOut)
		{
			Fired = false;
			Mng_Controller.CurrentSoundWaveCount--;
			Destroy(gameObject);
		}
	}
}
