using UnityEngine;
using System.Collections;

/// <summary>
/// Boxes that buttons open on behalf of other boxes: the free reward timer, and an OK or OK/cancel
/// message a moment after the tap (e.g. "not enough cash", whose OK goes to the shop).
/// </summary>
public class Mng_BtnFunction : MonoBehaviour
{
	private static Mng_BtnFunction s_Instance = null;
	public static Mng_BtnFunction Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_BtnFunction)) as Mng_BtnFunction;
			}
			return s_Instance;
		}
	}
	
	private const float MessageZPos = -150f;		// 지연 메시지 박스의 z (다른 박스들 앞) 
	
	public bool ModeChangeWaitDelayFlag;			// 모드 변경 중: 스테이지 버튼을 막는다 
	public UIStateToggleBtn Btn_ModeChange;			// 맵의 노멀/하드 전환 (0 노멀, 1 하드) 
	private const float ModeChangeDelay = 0.5f;		// 전환 뒤 스테이지 버튼이 다시 받기까지 
	
	void Start()
	{
		if(Btn_ModeChange != null)	Btn_ModeChange.SetToggleState(Setting.MissionLevel > 0 ? 1 : 0);
	}
	
	#region 홈과 맵의 버튼 
	private static readonly Vector3 BoxPos = new Vector3(0f, 0f, -50f);
	
	void Click_Map()			{ Setting.NextSceneFlag = 3; Application.LoadLevel(4); }
	void Click_Home()			{ Setting.NextSceneFlag = 2; Application.LoadLevel(4); }
	void Click_Character()		{ Mng_MessageBox.instance.CreateMessageBox_SATI_MINISATI(BoxPos, CV.POPUP.SATI); }
	void Click_Dictionary()		{ Mng_MessageBox.instance.CreateMessageBox_Dictionary(BoxPos, (int)CV.Dictionary.SATI, null); }
	void Click_Option()			{ Mng_MessageBox.instance.CreateMessageBox_Option(BoxPos, MessageBox_Option.STATE.Main); }
	void Click_DailyMission()	{ Mng_MessageBox.instance.CreateMessageBox_DailyMission(BoxPos); }
	void Click_Shop()			{ Mng_MessageBox.instance.CreateMessageBox_SaleStore(BoxPos); }
	void Click_Refrigerator()	{ Mng_MessageBox.instance.CreateMessageBox_Refrigerator(BoxPos, null); }
	void Click_Furniture()		{ Mng_MessageBox.instance.CreateMessageBox_SelectFurnitureList(BoxPos); }
	void Click_Ranking()		{ Mng_MessageBox.instance.CreateMessageBox_GCRanking(BoxPos, LeaderboardType.Score); }
	void Click_Invite()			{ Mng_MessageBox.instance.CreateMessageBox_Invite(BoxPos); }
	void Click_Advertise()		{ Mng_MessageBox.instance.CreateMessageBox_Advertise(BoxPos, false); }
	void Click_State()			{ Mng_MessageBox.instance.CreateMessageBox_State(BoxPos); }
	void Click_Calendar()		{ Mng_MessageBox.instance.CreateMessageBox_DailyGift(new Vector3(0f, 0f, -200f), false); }
	void Click_AppRating()		{ Mng_MessageBox.instance.CreateMessageBox_AppRating(BoxPos); }
	void Click_GoldPage()		{ Mng_MessageBox.instance.CreateMessageBox_Select(BoxPos, eMESSAGEBOX_SELECT.CHARGING_PAGE_GOLD, null); }
	void Click_CashPage()		{ Mng_MessageBox.instance.CreateMessageBox_Select(BoxPos, eMESSAGEBOX_SELECT.CHARGING_PAGE_CASH, null); }
	void Click_Cat()			{ Mng_MessageBox.instance.CreateMessageBox_CatRemainTimer(BoxPos); }
	void Click_ModeChange()		{ StartCoroutine(ModeChangeCoroutine()); }
	#endregion
	
	/// <summary>
	/// The map's normal/hard switch: the mode (ModeLevel) turns over and the stage buttons are drawn
	/// for it; they take no tap until the change has settled.
	/// </summary>
	private IEnumerator ModeChangeCoroutine()
	{
		if(!ModeChangeWaitDelayFlag)
		{
			ModeChangeWaitDelayFlag = true;
			PlayerPrefs.SetInt("ModeLevel", Setting.MissionLevel > 0 ? 0 : 1);
			if(Mng_Stage.Instance != null)	Mng_Stage.Instance.ReloadEpisodes();
			yield return new WaitForSeconds(ModeChangeDelay);
			ModeChangeWaitDelayFlag = false;
		}
		Btn_ModeChange.SetToggleState(Setting.MissionLevel > 0 ? 1 : 0);
	}
	
	public void CreateMessageBox_Timer(Vector3 createPoint)
	{
		Mng_MessageBox.instance.CreateMessageBox_Timer(createPoint);
	}
	
	/// <summary>
	/// An OK box with the message after DelayTime.
	/// </summary>
	public void DelayOkayBtn(string message, float DelayTime)
	{
		StartCoroutine(DelayOkayBtnCoroutine(message, DelayTime));
	}
	
	private IEnumerator DelayOkayBtnCoroutine(string message, float DelayTime)
	{
		yield return new WaitForSeconds(DelayTime);
		Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, MessageZPos), message);
	}
	
	/// <summary>
	/// An OK/cancel box with the message after DelayTime, in front of the calling box; OK calls
	/// CallbackFunction on CallbackObject. packedState is the yes/no box's (1 gold, 2 cash short).
	/// </summary>
	public void DelayOkayCancelBtn(int packedState, string message, float DelayTime, GameObject CallbackObject, string CallbackFunction)
	{
		StartCoroutine(DelayOkayCancelBtnCoroutine(packedState, message, DelayTime, CallbackObject, CallbackFunction));
	}
	
	private IEnumerator DelayOkayCancelBtnCoroutine(int packedState, string message, float DelayTime, GameObject CallbackObject, string CallbackFunction)
	{
		yield return new WaitForSeconds(DelayTime);
		Vector3 Pos = new Vector3(0f, 0f, CallbackObject.transform.position.z - 20f);
		Mng_MessageBox.instance.CreateMessageBox_YesNo(Pos, message, CallbackObject, CallbackFunction, packedState);
	}
}
