using UnityEngine;

/// <summary>
/// Small helpers that the scripts share: random values, array look-ups, aiming and one-shot sounds.
/// </summary>
public static class FrequencyFunction
{
	/// <summary>
	/// Both ends are included: GetRandomValue(0, 3) gives 0, 1, 2 or 3.
	/// </summary>
	public static int GetRandomValue(int Min, int Max)
	{
		return Random.Range(Min, Max + 1);
	}
	
	public static float GetRandomValue(float Min, float Max)
	{
		return Random.Range(Min, Max);
	}
	
	/// <summary>
	/// Indexes past the end give the last element.
	/// </summary>
	public static T GetValueInArray<T>(int TmpIndex, T[] valueArray)
	{
		if(TmpIndex < valueArray.Length)
			return valueArray[TmpIndex];
		return valueArray[valueArray.Length - 1];
	}
	
	/// <summary>
	/// Turns the transform about z so that its bottom faces the target (no turn when the target is
	/// straight below), as a falling enemy faces the earth.
	/// </summary>
	public static void LookAtTarget(Transform Tf, Vector3 TargetPos)
	{
		Vector3 Dir = TargetPos - Tf.position;
		float Angle = Mathf.Atan2(Dir.x, -Dir.y) * Mathf.Rad2Deg;
		Tf.eulerAngles = new Vector3(0f, 0f, Angle);
	}
	
	public static void OneShotAudio(string TmpStr)
	{
		Mng_Audios.instance.OneShotAudio(TmpStr, false);
	}
}
