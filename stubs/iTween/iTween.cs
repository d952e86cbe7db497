// Stand-in for the iTween tweening plug-in: the tweens the scripts start, eased on the object each frame.
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Tweens that the scripts start on an object by a hash of arguments ("scale", "amount", "time",
/// "easeType" as an EaseType or its name): ScaleTo eases the object's scale to a target, PunchScale
/// swings it by an amount and settles back. Each tween is a component on the object that goes when
/// the time is over; time is one second unless given, the ease linear.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInBack, easeOutElastic }
	
	private bool		Punch;
	private Vector3		From;
	private Vector3		To;
	private float		Duration;
	private EaseType	Ease;
	private float		Elapsed;
	
	public static Hashtable Hash(params object[] args)
	{
		Hashtable Table = new Hashtable();
		for(int i = 0 ; i + 1 < args.Length ; i += 2)
		{
			Table[args[i]] = args[i + 1];
		}
		return Table;
	}
	
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false, (Vector3)args["scale"]);
	}
	
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, args, true, (Vector3)args["amount"]);
	}
	
	private static void Launch(GameObject target, Hashtable args, bool Punch, Vector3 Value)
	{
		iTween Tween		= target.AddComponent<iTween>();
		Tween.Punch			= Punch;
		Tween.From			= target.transform.localScale;
		Tween.To			= Value;
		Tween.Duration		= args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		Tween.Ease			= EaseType.linear;
		if(args.ContainsKey("easeType"))
		{
			object TmpEase	= args["easeType"];
			Tween.Ease		= TmpEase is EaseType ? (EaseType)TmpEase : (EaseType)Enum.Parse(typeof(EaseType), (string)TmpEase);
		}
	}
	
	void Update()
	{
		Elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(Elapsed / Duration);
		if(Punch)
		{
			// 진폭이 줄어들며 흔들리다가 원래 크기로 돌아옴 
			transform.localScale = From + To * (Mathf.Sin(t * Mathf.PI * 4f) * (1f - t));
		}
		else
		{
			transform.localScale = From + (To - From) * Evaluate(Ease, t);
		}
		if(t >= 1f)
		{
			Destroy(this);
		}
	}
	
	private static float Evaluate(EaseType Ease, float t)
	{
		const float c1 = 1.70158f;
		const float c3 = c1 + 1f;
		switch(Ease)
		{
		case EaseType.easeOutBack		: return 1f + c3 * Mathf.Pow(t - 1f, 3f) + c1 * Mathf.Pow(t - 1f, 2f);
		case EaseType.easeInBack		: return c3 * t * t * t - c1 * t * t;
		case EaseType.easeOutElastic	: return t <= 0f || t >= 1f ? t : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
		}
		return t;
	}
}
