// Stand-in for the iTween tweening plug-in: the tweens the scripts start, eased on the object each frame.
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Tweens that the scripts start on an object by a hash of arguments ("scale", "amount", "position", "x",
/// "y", "z", "time", "easeType" as an EaseType or its name, "loopType"): ScaleTo eases the object's scale to
/// a target, PunchScale swings it by an amount and settles back, MoveTo and MoveBy ease its position. Each
/// tween is a component on the object that goes when the time is over (a ping-pong tween never ends); time
/// is one second unless given, the ease linear.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInBack, easeOutElastic, easeInOutQuad, easeOutBounce }
	public enum LoopType { none, pingPong }
	
	private enum Kind { Scale, PunchScale, Move }
	
	private Kind		TweenKind;
	private Vector3		From;
	private Vector3		To;
	private float		Duration;
	private EaseType	Ease;
	private LoopType	Loop;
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
		Launch(target, args, Kind.Scale, target.transform.localScale, (Vector3)args["scale"]);
	}
	
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.PunchScale, target.transform.localScale, (Vector3)args["amount"]);
	}
	
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, target.transform.position, (Vector3)args["position"]);
	}
	
	public static void MoveBy(GameObject target, Hashtable args)
	{
		Vector3 Amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		Launch(target, args, Kind.Move, target.transform.position, target.transform.position + Amount);
	}
	
	private static float Get(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;
	}
	
	private static void Launch(GameObject target, Hashtable args, Kind TweenKind, Vector3 From, Vector3 To)
	{
		iTween Tween		= target.AddComponent<iTween>();
		Tween.TweenKind		= TweenKind;
		Tween.From			= From;
		Tween.To			= To;
		Tween.Duration		= args.ContainsKey("time") ? Get(args, "time") : 1f;
		Tween.Ease			= EaseType.linear;
		if(args.ContainsKey("easeType"))
		{
			object TmpEase	= args["easeType"];
			Tween.Ease		= TmpEase is EaseType ? (EaseType)TmpEase : (EaseType)Enum.Parse(typeof(EaseType), (string)TmpEase);
		}
		if(args.ContainsKey("loopType"))
			Tween.Loop		= (LoopType)args["loopType"];
	}
	
	void Update()
	{
		Elapsed += Time.deltaTime;
		float t = Loop == LoopType.pingPong ? Mathf.PingPong(Elapsed / Duration, 1f) : Mathf.Clamp01(Elapsed / Duration);
		switch(TweenKind)
		{
		case Kind.Scale		: transform.localScale = From + (To - From) * Evaluate(Ease, t);	break;
		// 진폭이 줄어들며 흔들리다가 원래 크기로 돌아옴 
		case Kind.PunchScale	: transform.localScale = From + To * (Mathf.Sin(t * Mathf.PI * 4f) * (1f - t));	break;
		case Kind.Move		: transform.position = From + (To - From) * Evaluate(Ease, t);	break;
		}
		if(Loop == LoopType.none && Elapsed >= Duration)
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
		case EaseType.easeInOutQuad		: return t < 0.5f ? 2f * t * t : 1f - Mathf.Pow(-2f * t + 2f, 2f) / 2f;
		case EaseType.easeOutBounce		: return Bounce(t);
		}
		return t;
	}
	
	private static float Bounce(float t)
	{
		const float n1 = 7.5625f;
		const float d1 = 2.75f;
		if(t < 1f / d1)		return n1 * t * t;
		if(t < 2f / d1)		{ t -= 1.5f / d1;	return n1 * t * t + 0.75f; }
		if(t < 2.5f / d1)	{ t -= 2.25f / d1;	return n1 * t * t + 0.9375f; }
		t -= 2.625f / d1;
		return n1 * t * t + 0.984375f;
	}
}
