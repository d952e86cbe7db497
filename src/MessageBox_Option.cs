/*
 * Drives the options window. It copies the static Setting flags and two PlayerPrefs sensitivity
 * values onto toggle buttons and sliders, writes toggle changes back as the user makes them, and
 * switches between a main panel and a cheat panel. Init refreshes the version text and the
 * controls, picks a panel and then shows the box; Start does the same refresh once when the object
 * starts. Slider values are saved only in DieListener, so closing the window is what stores them.
 * Button handlers are private methods that the buttons reach by name through methodToInvoke.
 */
using UnityEngine;

public class MessageBox_Option : MessageBoxParent
{
    public enum STATE
    {
        Main,
        Cheat
    }

    public GameObject Main;
    public GameObject Cheat;
    public SpriteText Fnt_Title;

    public UIStateToggleBtn TBtn_BGM;
    public UIStateToggleBtn TBtn_Sound;
    public UIButton Btn_LogOut;

    public GameObject Go_FacebookReward;
    public SpriteText Fnt_Version;

    public UISlider SL_ShakeSensitive;
    public UISlider SL_ControllerSensitive;

    public GameObject Go_FbLoginBtn;
    public GameObject Go_CuponBtn;
    public GameObject Go_CreditBtn;


    #region - - - - - Logic - - - - -
    void Start()
    {
        Main.SetActive(true);

        StartSetting();
		RenewFacebookUI();

        // When logged out, the login button is shown only if Setting.IsUsedFacebook is set; when
        // logged in it keeps whatever state it already had.
        if(!Android_Facebook.Instance.FB_IsLogin())
            Btn_LogOut.gameObject.SetActive(Setting.IsUsedFacebook);
    }

    /// <summary>
    /// Passing ShowAnim as false lets ClickCheat swap panels inside a box that is already open,
    /// without replaying the entrance animation.
    /// </summary>
    public void Init(STATE state, bool ShowAnim)
    {
        SetVersion();
        StartSetting();

        switch (state)
        {
            case STATE.Main:
                Fnt_Title.Text = Localization.instance.Get("TitleOption");

                Main.SetActive(true);
                Cheat.SetActive(false);
                break;
            case STATE.Cheat:
                Fnt_Title.Text = "Cheats";

                Main.SetActive(false);
                Cheat.SetActive(true);
                break;
        }

        // 창을 연다.
        Show(this, BoxSize.ThreeperTwo);

        // 화면을 부드럽게 움직인다.
        if (ShowAnim)
        {
            Anim_Show();
        }
    }

    public override void DieListener()
    {
        // Save the slider positions before the scale-down starts, because nothing else writes them
        // to PlayerPrefs.
        ConfirmOptionState();

        if (Mng_UIMoving.Instance != null)
            Mng_UIMoving.Instance.UIMove_ScaleDown(this.gameObject, true, Go_BackgroundImage);
    }
 
    /// <summary>
    /// Toggle state 0 means on and 1 means off, for both the music and the sound buttons.
    /// </summary>
    void StartSetting()
    {
        // 불값
        if (Setting.isBGM)
            TBtn_BGM.SetToggleState(0);
        else
            TBtn_BGM.SetToggleState(1);

        if (Setting.isSound)
            TBtn_Sound.SetToggleState(0);
        else
            TBtn_Sound.SetToggleState(1);

        // 슬라이더
        float ShakerSensitive = PlayerPrefs.GetFloat("SensitiveShaker", 0.5f);
        float ControllerSensitive = PlayerPrefs.GetFloat("SensitiveController", 0.5f);
        // Both defaultValue and Value are set so the slider starts at the stored value; 0.5 is
        // used when nothing has been saved yet.
        SL_ShakeSensitive.defaultValue = ShakerSensitive;
        SL_ShakeSensitive.Value = ShakerSensitive;
        SL_ControllerSensitive.defaultValue = ControllerSensitive;
        SL_ControllerSensitive.Value = ControllerSensitive;

        CuponOnOffSetting();
    }

    /// <summary>
    /// Flips Setting.isBGM and the toggle together; the stored IsBGM int is 1 when music is turned
    /// off and 0 when it is on, the reverse of the flag.
    /// </summary>
    void BGMOnOff()
    {
        if (Setting.isBGM)
        {
            Setting.isBGM = false;

            TBtn_BGM.SetToggleState(1);

            if (Mng_Sound.Instance != null)
                Mng_Sound.Instance.Mute();
            
            PlayerPrefs.SetInt("IsBGM", 1);
        }
        else
        {
            Setting.isBGM = true;

            TBtn_BGM.SetToggleState(0);

            if (Mng_Sound.Instance != null)
                Mng_Sound.Instance.PlayContinue();
            
            PlayerPrefs.SetInt("IsBGM", 0);
        }

        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
    }

    /// <summary>
    /// Uses the same scheme as BGMOnOff for effects: IsSound becomes 1 when off and 0 when on, and
    /// there is no sound manager call.
    /// </summary>
    void SoundOnOff()
    {
        if (Setting.isSound)
        {
            Setting.isSound = false;
            TBtn_Sound.SetToggleState(1);

            PlayerPrefs.SetInt("IsSound", 1);
        }
        else
        {
            Setting.isSound = true;
            TBtn_Sound.SetToggleState(0);

            PlayerPrefs.SetInt("IsSound", 0);
        }

        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
    }

    void ClickCheat()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        Init(STATE.Cheat, false);
    }

    public void RenewFacebookUI()
    {
        // Point the button back at Click_BtnFacebook on each refresh, since the same button serves
        // both login and logout.
        Btn_LogOut.methodToInvoke = "Click_BtnFacebook";

        if (Android_Facebook.Instance.FB_IsLogin())
        {
            FADebug.Log("IsLogin");
            Btn_LogOut.Text = Localization.instance.Get("UIFacebookLogOut");
            Go_FacebookReward.SetActive(false);
        }
        else
        {
            FADebug.Log("IsLogout");
            Btn_LogOut.Text = Localization.instance.Get("UIFacebookLogin");

            // The reward badge appears only while logged out and before the reward has been
            // claimed.
            if (GameData.userinfo.IsGetFBReward())
                Go_FacebookReward.SetActive(false);
            else
                Go_FacebookReward.SetActive(true);

            // Set reward amount.
            if (Go_FacebookReward.activeInHierarchy)
            {
                SpriteText amountFont = Go_FacebookReward.GetComponentInChildren<SpriteText>();

                if (amountFont != null)
                    amountFont.Text = string.Format("+{0}", UserInfo.FacebookRewardCash);
            }
        }
    }

    /// <summary>
    /// With the coupon button shown, the login button moves up to y -60 and the credit button down
    /// to -230 to leave room between them; otherwise they sit at -80 and -200.
    /// </summary>
    void CuponOnOffSetting()
    {
        if (Mng_Server.Instance != null && Mng_Server.Instance.OnCuponStatus)
        {
            Go_CuponBtn.SetActive(true);
            Go_FbLoginBtn.transform.localPosition = new Vector3(0, -60, 0);
            Go_CreditBtn.transform.localPosition = new Vector3(0, -230, 0);
        }
        else
        {
            Go_CuponBtn.SetActive(false);
            Go_FbLoginBtn.transform.localPosition = new Vector3(0, -80, 0);
            Go_CreditBtn.transform.localPosition = new Vector3(0, -200, 0);
        }
    }

    void SetCoupon()
    {
        if (Mng_MessageBox.instance != null)
        {
            Mng_MessageBox.instance.CreateMiniBox_Cupon(new Vector3(0, 0, -120));
        }
    }
    

    void Click_BtnFacebook()
    {
		if(Android_Facebook.Instance == null)
			return;

		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		// The login state is read before the call, so a logged-in user is logged out and anyone
		// else is sent to login; RenewFacebookUI then relabels from whatever FB_IsLogin reports
		// right after.
		if(Android_Facebook.Instance.FB_IsLogin())
		{
			if(Android_Facebook.Instance != null)
				Android_Facebook.Instance.FB_LogOut(true);
		}
		else
		{
			if(Android_Facebook.Instance != null)
				Android_Facebook.Instance.FB_LogIn();
		}

		RenewFacebookUI();
    }

    void Credit()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

        // Spawn the credit prefab half a screen height below centre at z -120, in front of this
        // box; Init runs only if the load and cast succeed.
        Vector3 pos = new Vector3(0, Screen.height * -0.5f, -120);
        Credit newMessageBox = Instantiate(Resources.Load("Prefabs/Credit", typeof(Credit)),
                                                pos,
                                                Quaternion.identity) as Credit;
        if (newMessageBox != null)
        {
            newMessageBox.Init();
        }
    }

    /// <summary>
    /// Writes to the same keys StartSetting reads, so the next opening shows these values.
    /// </summary>
    void ConfirmOptionState()
    {
        // 카메라 민감도
        PlayerPrefs.SetFloat("SensitiveShaker", SL_ShakeSensitive.Value);
        PlayerPrefs.SetFloat("SensitiveController", SL_ControllerSensitive.Value);
    }

    void Reset()
    {
        Mng_Main.Instance.ResetGame();
    }

    void SetVersion()
    {
        string clientVersion = Mng_Server.Instance.ClientVersion;
        string version = string.Format("Ver - {0}", clientVersion);
        Fnt_Version.Text = version;
    }

    #region - - - - - Etc - - - - -

    /// <summary>
    /// Each link handler here plays the click sound, then passes a fixed address to
    /// Application.OpenURL.
    /// </summary>
    void Facebook()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        Application.OpenURL("https://www.facebook.com/examplestudioKR");
    }

    void Twitter()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }

    void Selnelio()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        Application.OpenURL("http://www.studio.example");
    }

    void Thunder()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        Application.OpenURL("http://www.publisher.example");
    }

    void StarRate()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        Application.OpenURL(PluginIDManager.Instance.GetAppStoreLink());
    }
    #endregion

    /// <summary>
    /// Reuses the title text as a large white message at a fixed world position and scale 5;
    /// nothing here restores the title afterwards.
    /// </summary>
    public void Counting(string message)
    {
        Fnt_Title.gameObject.transform.position = new Vector3(0, 0, -98);
        Fnt_Title.gameObject.transform.localScale = Vector3.one * 5f;
        Fnt_Title.Color = Color.white;
        Fnt_Title.Text = message;
    }
    #endregion
}
