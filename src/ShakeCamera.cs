using UnityEngine;

/// <summary>
/// Shakes the camera it sits on: for the given time the camera is moved around its rest position
/// by up to Amount, Speed times a second, and put back when the time is over.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
	public float Amount;
	public float Speed;
	
	private float EndTime;
	private float NextMoveTime;
	private bool OnShake;
	private Vector3 RestPos;
	
	public void SetOption(float TmpAmount, float TmpSpeed)
	{
		Amount = TmpAmount;
		Speed = TmpSpeed;
	}
	
	public void StartShake(float TmpTime)
	{
		if(!OnShake)
		{
			RestPos = transform.localPosition;
		}
		OnShake = true;
		EndTime = Time.time + TmpTime;
		NextMoveTime = Time.time;
	}
	
	void Update()
	{
		if(!OnShake)	return;
		
		if(Time.time >= EndTime)
		{
			OnShake = false;
			transform.localPosition = RestPos;
			return;
		}
		
		if(Time.time >= NextMoveTime)
		{
			NextMoveTime = Time.time + 1f / Speed;
			transform.localPosition = RestPos + new Vector3(Random.Range(-Amount, Amount), Random.Range(-Amount, Amount), 0f);
		}
	}
}
