using UnityEngine;

/// <summary>
/// The player's controller in a play: the chosen SATI, the power shot gauge and the touch
/// sensitivity.
/// </summary>
public class Mng_Controller : MonoBehaviour
{
	public static SatisfactionType SelectedSATIType;
	
	public float PowerShotDeltaTime;			// 파워샷 게이지 
	public float SensitivityController = 0.5f;	// 컨트롤러 감도 
	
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
