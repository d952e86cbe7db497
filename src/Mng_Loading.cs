/*
 * Shows a loading screen that lives through a scene change, fills a progress bar while the next
 * scene loads asynchronously, and then destroys itself. Start mutes sound, locks UI input, starts
 * the dot animation and a random tip, and then picks one of two coroutines from
 * Setting.NextSceneFlag and Setting.FirstCartoonReplayFlag. LoadOtherSceneInCoroutine maps the
 * flag to a scene index and any message boxes to pool. LoadPlaySceneInCoroutine loads scene 3 and
 * spaces GameManager's Init, CheckCollection and ReadyGame between bar animations. Both coroutines
 * set the bar only through RenewPrgBar, which also turns on Go_100perLight once the value reaches
 * 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Mng_Loading : MonoBehaviour {
	public UIProgressBar PgBar_Loading;
	public SpriteText Fnt_Tip;
	public GameObject Go_100perLight;
	
	public PackedSprite Ps_TimImage;
	
	// Use this for initialization
	void Start () 
	{
		if (Mng_Sound.Instance != null)
			Mng_Sound.Instance.Mute();
		
		if (Mng_Server.Instance != null)
		{
			Mng_Server.Instance.GetServerStatus();				//상점 할인 이벤트쪽 가져오는 부분..(원래 상점에서 호츌함)
		}
		
		UIManager.instance.LockInput();
		
		// Keeping this object alive lets the loading coroutines keep running after the new scene
		// replaces the current one; each coroutine calls Destroy at its end.
		DontDestroyOnLoad(gameObject);
		
		GameManager.LoadedByLoader = true;
		
		Go_100perLight.SetActive(false);
		
		StartCoroutine(DotDotDotMsg());
		
		TipNote();
		
		bool flag_GameStart = false;
		
		// The play scene is loaded only when the flag is 0 and the cartoon replay flag is false;
		// every other case goes through LoadOtherSceneInCoroutine with a default scene of 5.
		if(Setting.NextSceneFlag == 0)
		{
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.PoolOutObject(false, true, true);
			
			if(!Setting.FirstCartoonReplayFlag)
				flag_GameStart = true;
		}
		
		if(flag_GameStart)
			StartCoroutine(LoadPlaySceneInCoroutine());
		else
			StartCoroutine(LoadOtherSceneInCoroutine(5));
	}
	
	//Setting.NextScene을 참조해서 해당 씬으로 이동.
	//뛰워줘야할 메시지박스도 SceneNumber안에서 else if 문으로 설정.
	public IEnumerator LoadOtherSceneInCoroutine(int sceneNumber)
	{
		// PauseRate lies in [0.3, 0.4), and FillSpeed makes the first fill take about AnimTime
		// seconds; for example, 0.35 / 0.25 gives 1.4 per second.
		float PauseRate = UnityEngine.Random.Range(0.3f, 0.4f);
		//강제로 게이지 증가 시간이 너무 길다면 세이브해놓을 것.
		float AnimTime = 0.25f;		//모든 경우의 commonAnimTime?
		float FillSpeed = PauseRate / AnimTime;			//가변적으로 변경.
		
		float TmpPrg = 0f;
		//0.1시간 동안 점차적으로 해당 LoadingRate를 채움. 각 Setting Loading 수치는 다 달라서 변수화 시켜놨는데 궃이 그럴필요는 없을듯.
		while(true)
		{
			TmpPrg += (FillSpeed * Time.deltaTime);
			
			RenewPrgBar(TmpPrg);
			
			if(TmpPrg >= PauseRate)
				break;
			
			yield return new WaitForFixedUpdate();
		}
		
		// TmpPrg can overshoot PauseRate on the last step, so the bar is set back to exactly
		// PauseRate.
		RenewPrgBar(PauseRate);
		
		gameObject.name = "IgnoreResize";		//이 값만 바꿔주면 Loading중에 해상도 확인. 자동으로 체크중.
		
		// Flags 1, 2 and 4 go to scene 2, 3 goes to scene 6, and 0 goes to scene 5; any other flag
		// keeps the sceneNumber argument.
		if(Setting.NextSceneFlag == 1)		//Failure then Home.
		{
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.PoolOutObject(false, true, true);
			
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.ObjectPooling("1", Mng_MessageBox.BoxLocation.Main);
			
			Setting.IsOutGame = true;
			
			sceneNumber = 2;
		}
		else if(Setting.NextSceneFlag == 2)	//InGame to Home
		{
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.PoolOutObject(false, false, true);
			
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.ObjectPooling("0", Mng_MessageBox.BoxLocation.Common);
			
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.ObjectPooling("1", Mng_MessageBox.BoxLocation.Main);
			
			Setting.IsOutGame = false;
			
			sceneNumber = 2;
		}
		else if(Setting.NextSceneFlag == 3)	//Select Mission -> In game.
		{
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.PoolOutObject(true, true, false);
			
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.ObjectPooling("1_1", Mng_MessageBox.BoxLocation.Home);
			
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.ObjectPooling("0/MessageBox_Select", Mng_MessageBox.BoxLocation.Home);
			
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.ObjectPooling("0/MessageBox_Refrigerator", Mng_MessageBox.BoxLocation.Home);
			
			if(Mng_MessageBox.instance != null)
				Mng_MessageBox.instance.ObjectPooling("1/MessageBox_Dictionary", Mng_MessageBox.BoxLocation.Home);
			
			Setting.IsOutGame = false;
			
			sceneNumber = 6;
		}
		else if(Setting.NextSceneFlag == 4)	//GameEnd -> Home.
		{
			Setting.IsOutGame = false;
			
			sceneNumber = 2;
		}
		else if(Setting.NextSceneFlag == 0)
		{
			Setting.IsOutGame = false;
			
			sceneNumber = 5;
		}
		
		AsyncOperation async = Application.LoadLevelAsync(sceneNumber);
		
		while(async.isDone == false)
		{
			float progressValue = async.progress;
			if(progressValue > 0.8f && !Go_100perLight.gameObject.activeInHierarchy)
				Go_100perLight.SetActive(true);
	
			// Maps load progress onto the rest of the bar, reaching full at progress 0.8. With
			// PauseRate 0.35 and progress 0.4, t is 0.5, so the bar shows 0.35 + 0.325 = 0.675.
			// Mathf.Lerp clamps t above 1, so progress past 0.8 shows a full bar.
			RenewPrgBar(PauseRate + Mathf.Lerp(0f, 1f - PauseRate, progressValue / 0.8f));
			
			yield return true;
		}
		
		RenewPrgBar(1f);
		
		Go_100perLight.SetActive(true);
		
		// On the way to scene 2, input stays locked after loading.
		if(sceneNumber != 2)
			UIManager.instance.UnlockInput();
		
		Destroy(gameObject);
	}
	
	//GameScene의 경우 GameManager.instance.Init()과 CheckCollection 사이에 진행 상황을 Refresh해줘야됨.
	public IEnumerator LoadPlaySceneInCoroutine()
	{
		AsyncOperation async = Application.LoadLevelAsync(3);
		
		float PauseRate = UnityEngine.Random.Range(0.3f, 0.4f);
		
		while (async.isDone == false)
		{
			float progressValue = async.progress;
			
			// During the load itself the bar only covers 0 to PauseRate; the rest is filled after
			// loading, around the GameManager calls.
			RenewPrgBar(progressValue * PauseRate);
			
			yield return new WaitForFixedUpdate();
		}
		
		RenewPrgBar(PauseRate);			//자연스럽게 하기 위해 PauseRate에 도달한 상황에서 보여줌.
		
		if(GameManager.instance != null)
			GameManager.instance.Init();
		
		/////////////////////////여기부터 //////////////////////////
		float NextLimit = PauseRate + 0.3f;
		
		float AnimTime = 0.35f;
		
		// Fills 0.3 of the bar in 0.35 seconds; for example, PauseRate 0.35 fills to 0.65 at about
		// 0.857 per second.
		float FillSpeed = (NextLimit - PauseRate) / AnimTime;
		
		float TmpPrg = PauseRate;
		
		//0.1시간 동안 점차적으로 해당 LoadingRate를 채움. 각 Setting Loading 수치는 다 달라서 변수화 시켜놨는데 궃이 그럴필요는 없을듯.
		while(true)
		{
			TmpPrg += (FillSpeed * Time.deltaTime);
			
			RenewPrgBar(TmpPrg);
			
			if(TmpPrg >= NextLimit)
				break;
			
			yield return new WaitForFixedUpdate();
		}
		
		// The next segment starts from where the bar actually stopped, which may be slightly past
		// NextLimit.
		PauseRate = TmpPrg;
		///////////////////////////////여기까지.../////////////////////

		if(GameManager.instance != null)
			GameManager.instance.CheckCollection();
		
		/////////////////////////////다시 여기부터...
		
		NextLimit = 1f;
		
		AnimTime = 0.35f;
		
		FillSpeed = (NextLimit - PauseRate) / AnimTime;
		
		TmpPrg = PauseRate;
		
		//0.1시간 동안 점차적으로 해당 LoadingRate를 채움. 각 Setting Loading 수치는 다 달라서 변수화 시켜놨는데 궃이 그럴필요는 없을듯.
		while(true)
		{
			TmpPrg += (FillSpeed * Time.deltaTime);
			
			RenewPrgBar(TmpPrg);
			
			if(TmpPrg >= NextLimit)
				break;
			
			yield return new WaitForFixedUpdate();
		}
	
		RenewPrgBar(1f);
		
		Go_100perLight.SetActive(true);
	
		// A short pause with the full bar and light shown before ReadyGame runs and input is
		// unlocked.
		yield return new WaitForSeconds(0.15f);
		
		if(GameManager.instance != null)
			GameManager.instance.ReadyGame();

		UIManager.instance.UnlockInput();
		Destroy(gameObject);
	}
	
	void RenewPrgBar(float TmpValue)
	{
		if(PgBar_Loading != null)
			PgBar_Loading.Value = TmpValue;
		
		// Any value of 1 or more turns on the full-bar light.
		if(TmpValue >= 1f)
		{
			if(Go_100perLight != null)
				Go_100perLight.SetActive(true);
		}
	}
	
	IEnumerator DotDotDotMsg()
	{
		if(PgBar_Loading != null)
			PgBar_Loading.Text = Localization.instance.Get("UILoading");
		
		string loading = string.Empty;
		// Reads the text back from the bar, so the dotted variants build on whatever string the
		// bar ended up with after the localized assignment.
		if(PgBar_Loading != null)
			loading = PgBar_Loading.text;
		string format1 = Mng_Text.CombineString(loading, ".");
		string format2 = Mng_Text.CombineString(format1, ".");
		string format3 = Mng_Text.CombineString(format2, ".");
		
		// Loops without end, cycling one, two and three dots every 0.2 seconds; it stops only when
		// this object is destroyed at the end of loading.
		while(true)
		{
			if(PgBar_Loading != null)
				PgBar_Loading.Text = format1;
			yield return new WaitForSeconds(0.2f);
			
			if(PgBar_Loading != null)
				PgBar_Loading.Text = format2;
			yield return new WaitForSeconds(0.2f);
			
			if(PgBar_Loading != null)
				PgBar_Loading.Text = format3;
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	void TipNote()
	{
		// The integer Random.Range excludes its upper bound, so tipNumber is 0 to 33, and the same
		// index selects both the tip key and the image animation.
		int tipNumber = UnityEngine.Random.Range(0, 34);
		string tip = string.Format("tip{0}", tipNumber);
		
		if(Fnt_Tip != null)
			Fnt_Tip.Text = Localization.instance.Get(tip);
		
		if(Ps_TimImage != null)
			Ps_TimImage.PlayAnim(tipNumber);
	}
}
