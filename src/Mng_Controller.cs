using UnityEngine;

/// <summary>
/// The player's controller in a play: the chosen SATI, the power shot gauge, the touch
/// sensitivity, and how many power shots and items the play has used (for the result).
/// </summary>
public class Mng_Controller : MonoBehaviour
{
	public static SatisfactionType SelectedSATIType;
	
	public float PowerShotDeltaTime;			// 파워샷 게이지 
	public float SensitivityController = 0.5f;	// 컨트롤러 감도 
	
	public int CountFirePowerShot;							// 이번 판 파워샷 수 
	public SInt ItemUsingCount_Bomb		= new SInt();		// 이번 판 폭탄캡슐 사용 수 
	public SInt ItemUsingCount_Revival	= new SInt();		// 이번 판 부활캡슐 사용 수 
	public SInt ItemUsingCount_Starting	= new SInt();		// 이번 판 시작 아이템 사용 수 
	
	private static Mng_Controller s_Instance = null;
	public static Mng_Controller instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Controller)) as Mng_Controller;
			}
			return s_Instance;
		}
	}
	
	void Awake()
	{
		SensitivityController = PlayerPrefs.GetFloat("SensitiveController", 0.5f);
	}
	
	public void AddPowerShotDeltaTime(float TmpTime)
	{
		PowerShotDeltaTime += TmpTime;
	}
	
	public void SetSensitivityController(float TmpSensitivity)
	{
		SensitivityController = TmpSensitivity;
	}
}
