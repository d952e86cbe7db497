using UnityEngine;

/// <summary>
/// The root of the UI (the message box manager hangs under it), and the screen's size against the
/// 640 x 960 the UI was laid out for: width and height each, and the uniform rate that fits the
/// layout inside the screen.
/// </summary>
public class ResolutionController : MonoBehaviour
{
	public const float BaseHeight = 960f;
	
	public static float widthRevision	= Screen.width / Mng_Resolution.BaseWidth;	// 가로 비율 
	public static float heightRevision	= Screen.height / BaseHeight;				// 세로 비율 
	public static float sizeProportion	= Mathf.Min(widthRevision, heightRevision);	// 크기 비율 
}
