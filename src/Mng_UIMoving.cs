using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The UI motions through iTween: a box grows from nothing when it opens and shrinks away when it
/// closes (then it is destroyed, or put back inactive in the pool), and buttons punch when tapped or
/// to draw the eye. Each object's full scale is kept, so a motion cut short starts again from it.
/// </summary>
public class Mng_UIMoving : MonoBehaviour
{
	private static Mng_UIMoving s_Instance = null;
	public static Mng_UIMoving Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_UIMoving)) as Mng_UIMoving;
			}
			return s_Instance;
		}
	}
	
	public const float ScaleDownTime = 0.3f;		// 닫힐 때 줄어드는 시간 
	
	private static readonly Vector3 PunchAmount = new Vector3(0.2f, 0.2f, 0f);
	
	private Dictionary<GameObject, Vector3> dicFullScale = new Dictionary<GameObject, Vector3>();
	private Dictionary<GameObject, Coroutine> dicClosing = new Dictionary<GameObject, Coroutine>();
	
	/// <summary>
	/// Grows the object from nothing to its full scale in time; IsActive first shows an object that
	/// is hidden.
	/// </summary>
	public void UIMove_ScaleUp(GameObject go, float time, bool IsActive = false)
	{
		if(IsActive)
		{
			go.SetActive(true);
		}
		Vector3 FullScale = BeginMotion(go);
		go.transform.localScale = Vector3.zero;
		iTween.ScaleTo(go, iTween.Hash("scale", FullScale, "time", time, "easeType", iTween.EaseType.easeOutBack));
	}
	
	/// <summary>
	/// Grows the object from nothing at StartPos while it moves to where it stands now.
	/// </summary>
	public void UIMove_ScaleUp(GameObject go, Vector3 StartPos, float time)
	{
		Vector3 FullScale = BeginMotion(go);
		Vector3 EndPos = go.transform.position;
		go.transform.position = StartPos;
		go.transform.localScale = Vector3.zero;
		iTween.ScaleTo(go, iTween.Hash("scale", FullScale, "time", time, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(go, iTween.Hash("position", EndPos, "time", time));
	}
	
	/// <summary>
	/// Shrinks a closing box away. Then its background (made anew by each Show) goes, and the box
	/// is destroyed (IsDestroy) or hidden at full scale for the pool to show again.
	/// </summary>
	public void UIMove_ScaleDown(GameObject go, bool IsDestroy, GameObject Background)
	{
		CancelClose(go);
		Vector3 FullScale = StopMotion(go);
		iTween.ScaleTo(go, iTween.Hash("scale", Vector3.zero, "time", ScaleDownTime, "easeType", iTween.EaseType.easeInBack));
		dicClosing[go] = StartCoroutine(CloseCoroutine(go, IsDestroy, Background, FullScale));
	}
	
	/// <summary>
	/// Shrinks a closing box away toward EndPos (where it opened from), then hides it for the pool.
	/// </summary>
	public void UIMove_ScaleDown(GameObject go, Vector3 EndPos, GameObject Background)
	{
		CancelClose(go);
		Vector3 FullScale = StopMotion(go);
		iTween.ScaleTo(go, iTween.Hash("scale", Vector3.zero, "time", ScaleDownTime, "easeType", iTween.EaseType.easeInBack));
		iTween.MoveTo(go, iTween.Hash("position", EndPos, "time", ScaleDownTime));
		dicClosing[go] = StartCoroutine(CloseCoroutine(go, false, Background, FullScale));
	}
	
	/// <summary>
	/// The tapped buttons answer with the given motion.
	/// </summary>
	public void UIBtnClickMotion(List<GameObject> GOs, CV.ClickMotion motion)
	{
		for(int i = 0; i < GOs.Count; i++)
		{
			switch(motion)
			{
			case CV.ClickMotion.PunchScale:
				BeginMotion(GOs[i]);
				iTween.PunchScale(GOs[i], iTween.Hash("amount", PunchAmount, "time", 0.5f));
				break;
			}
		}
	}
	
	/// <summary>
	/// The object keeps punching, one swing each time, to draw the eye (e.g. a reward to claim).
	/// </summary>
	public void RepeatPunchScale(GameObject go, float time)
	{
		BeginMotion(go);
		iTween.PunchScale(go, iTween.Hash("amount", PunchAmount, "time", time, "loopType", iTween.LoopType.pingPong));
	}
	
	/// <summary>
	/// A new motion on an object: a close still pending is called off, running tweens stop and it
	/// stands at its full scale.
	/// </summary>
	private Vector3 BeginMotion(GameObject go)
	{
		CancelClose(go);
		Vector3 FullScale = StopMotion(go);
		go.transform.localScale = FullScale;
		return FullScale;
	}
	
	private void CancelClose(GameObject go)
	{
		Coroutine Closing;
		if(dicClosing.TryGetValue(go, out Closing))
		{
			StopCoroutine(Closing);
			dicClosing.Remove(go);
		}
	}
	
	/// <summary>
	/// Stops the object's tweens and gives its full scale, taken from it the first time it is seen.
	/// </summary>
	private Vector3 StopMotion(GameObject go)
	{
		iTween[] Tweens = go.GetComponents<iTween>();
		for(int i = 0; i < Tweens.Length; i++)
		{
			DestroyImmediate(Tweens[i]);
		}
		
		Vector3 FullScale;
		if(!dicFullScale.TryGetValue(go, out FullScale))
		{
			FullScale = go.transform.localScale;
			dicFullScale[go] = FullScale;
		}
		return FullScale;
	}
	
	private IEnumerator CloseCoroutine(GameObject go, bool IsDestroy, GameObject Background, Vector3 FullScale)
	{
		yield return new WaitForSeconds(ScaleDownTime);
		dicClosing.Remove(go);
		if(go == null)
		{
			yield break;
		}
		
		if(Background != null)
		{
			Destroy(Background);
		}
		
		StopMotion(go);
		if(IsDestroy)
		{
			dicFullScale.Remove(go);
			Destroy(go);
		}
		else
		{
			go.transform.localScale = FullScale;
			go.SetActive(false);
		}
	}
}
