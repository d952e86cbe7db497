using UnityEngine;

/// <summary>
/// Text stage notice.
/// Update : 2014-02-21
/// Text 스테이지 알림 공지 
/// </summary>
public class TextNotice : MonoBehaviour
{
	
	/// <summary>
	/// Start this
	/// Text stage notice Init.
	/// Text 스테이지 알림 공지 초기화 
	/// </summary>
	private void 	Start()
	{
		
	}

	
	/// <summary>
	/// Update this
	/// Text stage notice Update.
	/// Text 스테이지 알림 공지 갱신
	/// </summary>
	private void 	Update()
	{
		
	}
}
