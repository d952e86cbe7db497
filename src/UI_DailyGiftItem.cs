/*
 * Makes a daily gift item pulse. StartAnimation runs a coroutine that, if the object is active in
 * the hierarchy, resets its scale, then endlessly shrinks it to 95% over 0.4 s and grows it back
 * over the next 0.4 s.
 */
using UnityEngine;
using System.Collections;

public class UI_DailyGiftItem : MonoBehaviour {
	
	public DayItem Day;
	
	#region Public - Functions

    public void StartAnimation() {
        StartCoroutine(AnimCoroutine());
    }
	
	#endregion
	
	#region Private - Functions
	
	IEnumerator AnimCoroutine () {
		if (gameObject.activeInHierarchy) {
	        transform.localScale = Vector3.one;
	        while (true) {
	            iTween.ScaleTo(gameObject,
	                iTween.Hash(
	                    "scale", Vector3.one * 0.95f,
	                    "time", 0.4f,
	                    "easeType", iTween.EaseType.linear
	                )
	            );
	            iTween.ScaleTo(gameObject,
	                iTween.Hash(
	                    "scale", Vector3.one,
	                    "time", 0.4f,
	                    "easeType", iTween.EaseType.linear,
	                    "delay", 0.4f
	                )
	            );
	            // Waiting the full 0.8 s lets both tweens finish before the pair is queued again.
	            yield return new WaitForSeconds(0.8f);
	        }
	    }
	}
	
	#endregion
}
