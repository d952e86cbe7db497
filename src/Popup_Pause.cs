/*
 * Pause popup that freezes the game on Start and mirrors the sound, music and sensitivity settings
 * into its controls. ConfirmOptionState writes the sensitivities back whenever the popup closes or
 * the player heads to the main scene. Closing goes through BackButtonManager when this popup is
 * its current entry; otherwise PauseOff restores time and destroys the popup. Returning to main
 * asks for confirmation first, and the confirmed GoToMain restarts time and loads the scene
 * asynchronously.
 */
using UnityEngine;
using System.Collections;

public class Popup_Pause : MonoBehaviour
{
	public UIStateToggleBtn	TBtn_Effect;
	
	public UIStateToggleBtn	TBtn_BGM;
	
	public UISlider			SL_SensitiveController;
	
	public UISlider			SL_SensitiveShaker;
	
	/// <summary>
	/// Set once the main-scene load begins, so repeated taps cannot open more confirmation popups.
	/// </summary>
	private bool			IsLoadingScene	= false;
	
	// --------------------------------------------
	
	private void Start()
	{
		if (BackButtonManager.Instance != null)
		{
			// Registers this popup with the back button under the "PauseOff" key, which
			// Click_PauseOff later checks.
			BackButtonManager.Instance.AddStack(new BackState(this.gameObject, "PauseOff"));
		}
		
		Time.timeScale = 0f;
		
		transform.position = new Vector3(0f,0f,-50f);
		
		if (Setting.isSound)
		{
			TBtn_Effect.SetToggleState(1);
		}
		else
		{
			TBtn_Effect.SetToggleState(0);
		}
		
		if (Setting.isBGM)
		{
			TBtn_BGM.SetToggleState(1);
		}
		else
		{
			TBtn_BGM.SetToggleState(0);
		}
		
		// Shaker
		float TmpSensitiveShaker = PlayerPrefs.GetFloat("SensitiveShaker", 0.5f);
		// Both the slider's default and its current value take the saved setting, or 0.5 when none
		// is stored.
		SL_SensitiveShaker.defaultValue = TmpSensitiveShaker;
		SL_SensitiveShaker.Value = TmpSensitiveShaker;
		
		// Controller
		float TmpSensitiveController = PlayerPrefs.GetFloat("SensitiveController", 0.5f);
		SL_SensitiveController.defaultValue = TmpSensitiveController;
		SL_SensitiveController.Value = TmpSensitiveController;
	}
	
	private void Click_TBtnEffect()
	{
		if (Setting.isSound)
		{
			Setting.isSound = false;
			TBtn_Effect.SetToggleState(0);
			PlayerPrefs.SetInt("IsSound", 1);
		}
		else
		{
			Setting.isSound = true;
			TBtn_Effect.SetToggleState(1);
			PlayerPrefs.SetInt("IsSound", 0);
		}
		
		if (Mng_Effect.instance != null)
		{
			Mng_Effect.instance.PlayWeatherBGM();
		}
		
		if (Mng_Score.instance != null)
		{
			Mng_Score.instance.RenewAS_DoubleScoreLoop();
			Mng_Score.instance.RenewAS_GoldBonusRate();
		}
	}
	
	private void Click_TBtnBGM()
	{
		if (Setting.isBGM)
		{
			Setting.isBGM = false;
			TBtn_BGM.SetToggleState(0);
			PlayerPrefs.SetInt("IsBGM", 1);
		}
		else
		{
			Setting.isBGM = true;
			TBtn_BGM.SetToggleState(1);
			PlayerPrefs.SetInt("IsBGM", 0);
		}
		
		// Music sources resume only if their volume is above 0, so a silenced source is not
		// restarted.
		Mng_Wave TmpMng_Wave = FindObjectOfType(typeof(Mng_Wave)) as Mng_Wave;
		
		if (TmpMng_Wave != null)
		{
			if (Setting.isBGM)
			{
				if (TmpMng_Wave.AS_BGMBoss.volume > 0f)
				{
					TmpMng_Wave.AS_BGMBoss.Play();
				}
				if (TmpMng_Wave.AS_BGMNormal.volume > 0f)
				{
					TmpMng_Wave.AS_BGMNormal.Play();
				}
			}
			else
			{
				TmpMng_Wave.AS_BGMBoss.Pause();
				TmpMng_Wave.AS_BGMNormal.Pause();
			}
		}
	}
	
	private void ConfirmOptionState()
	{
		// Shaker
		PlayerPrefs.SetFloat("SensitiveShaker", SL_SensitiveShaker.Value);
		
		Mng_Shaking TmpMng_Shaking = FindObjectOfType(typeof(Mng_Shaking)) as Mng_Shaking;
		if (TmpMng_Shaking != null)
		{
			TmpMng_Shaking.RenewSensitive(SL_SensitiveShaker.Value);
		}
		
		// Controller
		PlayerPrefs.SetFloat("SensitiveController", SL_SensitiveController.Value);
		Mng_Controller.instance.SetSensitivityController(SL_SensitiveController.Value);
	}
	
	private void Click_GoToMain()
	{
		Mng_Audios.instance.OneShotAudio("Sounds/UI/button_click", false);
		
		if (IsLoadingScene)
		{
			return;
		}
		
		ConfirmOptionState();
		
		Popup_YesNo TmpPopup_YesNo = (Popup_YesNo) Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_YesNo", typeof(Popup_YesNo)), Vector3.zero, Quaternion.identity);
		
		if (TmpPopup_YesNo != null)
		{
			TmpPopup_YesNo.SetMessage(Localization.instance.Get("QStopGame"));
			// The confirmation popup is given this object and the method name GoToMain to call
			// back on.
			TmpPopup_YesNo.SetSendMessage(this.gameObject, "GoToMain", string.Empty);
		}
	}
	
	private void GoToMain()
	{
		IsLoadingScene = true;
		
		// Time is restored before loading because Start set timeScale to 0, and that value carries
		// across scene loads.
		Time.timeScale = 1f;
		
		StartCoroutine(SceneChange());
	}
	
	private void Click_PauseOff()
	{
		// When this popup is the back-button manager's current entry, closing is routed through
		// the manager so its stack stays consistent.
		if (BackButtonManager.Instance != null && BackButtonManager.Instance.IsMyStack(this.gameObject, "PauseOff"))
		{
			BackButtonManager.Instance.Click_BtnBack();
		}
		else
		{
			PauseOff();
		}
	}
	
	private void PauseOff()
	{
		Mng_Audios.instance.OneShotAudio("Sounds/UI/button_click", false);
		
		ConfirmOptionState();
		
		Time.timeScale = 1f;
		
		if (GameManager.instance != null)
		{
			GameManager.instance.PauseOffGame();
		}
		
		Destroy(this.gameObject);
	}
	
	// -------
	
	private IEnumerator SceneChange()
	{
		Setting.isCartoonFirst = false;
							
		Setting.NextSceneFlag = 1;
		
		Setting.MainSceneState = 1;
		
		// The flags are set before the load so the next scene can read them; the scene is loaded
		// by build index 4.
		yield return Application.LoadLevelAsync(4);
	}
}
