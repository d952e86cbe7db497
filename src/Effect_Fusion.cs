/*
 * Plays the timed fusion result sequence. Init records whether the fusion succeeded and whether
 * the pet is new, then starts AnimationStart, which chains GrowUpEffect, ObjectColorEffecting,
 * NewEffect and EndAction through timed waits. ActionBtn is a full-screen, see-through UIButton
 * that does two jobs: the fade coroutines animate its alpha as a black overlay, and its callback
 * is cleared by SkipCheck and set to Die by EndAction. A skip doubles Time.timeScale and sound
 * speed through Update, which also shortens every WaitForSeconds in the chain. EndAction and Die
 * set both back to normal, and Die restores the back button and BGM volume before destroying the
 * object.
 */
using System.Collections;
using UnityEngine;

public class Effect_Fusion : MonoBehaviour
{

	public GameObject Go_BackLight;

	public GameObject Spine_MiniSATI;

	public GameObject Ps_Back;

	public GameObject Go_ShareBtn;

	public GameObject Go_ShareObj;

	public GameObject Go_ShareReward;

	public GameObject Go_NewIcon;

	public SkeletonAnimation anim;

	public SkeletonAnimation Sk_FailEffect;

	public PackedSprite PS_WhiteBling;

	public PackedSprite Ps_MainLight;

	public SpriteText Fnt_Note;

	public SpriteText Fnt_Name;

	public SpriteText Fnt_TapToContinue;

	private UIButton ActionBtn;

	private bool IsNewPet;

	private bool IsSuccess;

	private bool SkipFlag;

	/// <summary>
	/// Blocks the back button until Die unblocks it. The button is sized to five times the screen
	/// so it covers everything. It starts as transparent black so FadeInCoroutine can raise its
	/// alpha from 0.
	/// </summary>
	private void Awake()
	{
		if (BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.SetBlockState(true);
		}
		anim.gameObject.SetActive(false);
		Sk_FailEffect.gameObject.SetActive(false);
		PS_WhiteBling.gameObject.SetActive(false);
		Go_BackLight.SetActive(false);
		Ps_Back.SetActive(false);
		Fnt_Note.Text = string.Empty;
		ActionBtn = GetComponentInChildren<UIButton>();
		ActionBtn.width = (float)Screen.width * 5f;
		ActionBtn.height = (float)Screen.height * 5f;
		ActionBtn.Color = new Color(0f, 0f, 0f, 0f);
		base.transform.localScale = new Vector3(ResolutionController.widthRevision, ResolutionController.heightRevision, 1f);
		// Detaching before scaling makes the scale a world scale. Reattaching through the parent
		// setter keeps that world scale, so the pet and icon ignore the resolution scale just
		// applied to this object.
		Transform parent = Spine_MiniSATI.transform.parent;
		Spine_MiniSATI.transform.parent = null;
		Spine_MiniSATI.transform.localScale = new Vector3(ResolutionController.widthRevision * 1.3f, ResolutionController.widthRevision * 1.3f, 1f);
		Spine_MiniSATI.transform.parent = parent;
		Go_NewIcon.transform.parent = null;
		Go_NewIcon.transform.localScale = Vector3.one * ResolutionController.widthRevision;
		Go_NewIcon.transform.parent = parent;
	}

	/// <summary>
	/// Runs after Awake, because it relies on the hidden state Awake sets up. IsHave is inverted
	/// into IsNewPet. The BGM is lowered to 0.15 here, and Die puts it back to 1.
	/// </summary>
	public void Init(int mNumber, bool IsHave, bool isSuccess)
	{
		IsNewPet = !IsHave;
		IsSuccess = isSuccess;
		Mng_CharacterSetting.Instance.View_MiniSATIForType(mNumber, Spine_MiniSATI);
		Spine_MiniSATI.SetActive(false);
		Go_ShareBtn.SetActive(false);
		Go_ShareReward.SetActive(GameData.IsValidGetShareReward);
		Go_ShareObj.SetActive(false);
		Go_NewIcon.SetActive(false);
		Fnt_TapToContinue.Text = string.Empty;
		Ps_MainLight.gameObject.SetActive(false);
		NameSetting(mNumber);
		Go_BackLight.SetActive(false);
		if (Mng_Sound.Instance != null)
		{
			Mng_Sound.Instance.BGMVolumeControl(0.15f);
		}
		StartCoroutine(AnimationStart(mNumber));
	}

	/// <summary>
	/// Applies a pending skip request once, then clears the flag so the speed-up is not repeated
	/// every frame.
	/// </summary>
	private void Update()
	{
		if (SkipFlag)
		{
			SkipFlag = false;
			Time.timeScale = 2f;
			AudioSpeed(2f);
		}
	}

	/// <summary>
	/// Moves the button to z 1 and removes its callback, so further taps do nothing until EndAction
	/// moves it back to z -1 and points it at Die.
	/// </summary>
	private void SkipCheck()
	{
		SkipFlag = true;
		ActionBtn.transform.localPosition = new Vector3(0f, 0f, 1f);
		ActionBtn.scriptWithMethodToInvoke = null;
		ActionBtn.methodToInvoke = string.Empty;
	}

	private void StartMainLightOpacity(float time)
	{
		StartCoroutine(MainLightOpacityCoroutine(time));
	}

	/// <summary>
	/// Pulses the light's alpha forever, until the object is destroyed. With time 0.8, alpha falls
	/// by 0.75 per second from 1 until it drops below 0.6, which takes about 0.53s. It is then set
	/// to exactly 0.6 and rises by 1.25 per second back to 1 in about 0.32s, then holds for 1.6s.
	/// Subtracting minusColor changes only alpha. Adding white also pushes RGB above 1, which the
	/// reset to plusColor corrects.
	/// </summary>
	private IEnumerator MainLightOpacityCoroutine(float time)
	{
		float delay = 1f / time;
		while (true)
		{
			Color minusColor = new Color(0f, 0f, 0f, 0.6f);
			while (true)
			{
				float alpha = Ps_MainLight.Color.a;
				if (alpha < minusColor.a)
				{
					break;
				}
				Ps_MainLight.Color -= minusColor * Time.deltaTime * delay;
				yield return new WaitForFixedUpdate();
			}
			Ps_MainLight.Color = new Color(1f, 1f, 1f, 0.6f);
			yield return new WaitForEndOfFrame();
			Color plusColor = Color.white;
			while (true)
			{
				float alpha = Ps_MainLight.Color.a;
				if (alpha >= plusColor.a)
				{
					break;
				}
				Ps_MainLight.Color += plusColor * Time.deltaTime * delay;
				yield return new WaitForFixedUpdate();
			}
			Ps_MainLight.Color = plusColor;
			yield return new WaitForSeconds(time * 2f);
		}
	}

	private void NameSetting(int number)
	{
		Fnt_Name.Color = GetGradeForColor(number);
		Fnt_Name.Text = string.Format("{0}!", GameData.SetMiniSATIName(number));
		Fnt_Name.gameObject.SetActive(false);
	}

	/// <summary>
	/// Classes 0 to 4 map to fixed tints, and any other class leaves the name white.
	/// </summary>
	private Color GetGradeForColor(int number)
	{
		int classForType = GameData.GetClassForType(number);
		Color result = Color.white;
		switch (classForType)
		{
		case 0:
			result = new Color(0.8705f, 0.9294f, 0.9451f);
			break;
		case 1:
			result = new Color(0.6471f, 0.8078f, 0.9922f);
			break;
		case 2:
			result = new Color(0.9923f, 0.9529f, 0.5137f);
			break;
		case 3:
			result = new Color(0.9294f, 0.7961f, 0.502f);
			break;
		case 4:
			result = new Color(0.549f, 0.9059f, 0.6039f);
			break;
		}
		return result;
	}

	/// <summary>
	/// Runs only for a successful fusion of a pet not already owned. The icon takes the name's
	/// grade tint, gets one punch, and then bobs 10 units in an endless ping-pong.
	/// </summary>
	private void NewEffect()
	{
		if (!IsSuccess)
		{
			return;
		}
		if (!IsNewPet)
		{
			return;
		}
		Debug.Log("New Effect!");
		Go_NewIcon.SetActive(true);
		Color color = Fnt_Name.Color;
		PackedSprite componentInChildren = Go_NewIcon.GetComponentInChildren<PackedSprite>();
		componentInChildren.Color = color;
		iTween.PunchScale(Go_NewIcon, iTween.Hash("amount", new Vector3(0.5f, 0.8f, 0f), "easeType", iTween.EaseType.easeInOutQuad, "time", 1f));
		iTween.MoveBy(Go_NewIcon, iTween.Hash("y", 10, "easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.pingPong, "time", 0.5f));
		Object.Instantiate(Resources.Load("Prefabs/40_Play/UI/Congratulate", typeof(GameObject)), new Vector3(0f, (float)Screen.height * 0.5f, -137f), Quaternion.identity);
	}

	/// <summary>
	/// Timeline at normal speed: fade in over 2s. At 1.3s the sound plays and the animation starts
	/// at quarter speed. At 2.3s it speeds up to 0.45. At 3.3s the white bling starts. At 3.6s the
	/// overlay fades out after its own 0.3s delay and the result reveal begins.
	/// </summary>
	private IEnumerator AnimationStart(int mType)
	{
		StartFadeIn(2f);
		yield return new WaitForSeconds(1.3f);
		FrequencyFunction.OneShotAudio("Sounds/UI/Main/Fusion_Minisati");
		anim.gameObject.SetActive(true);
		anim.state.TimeScale = 0.25f;
		anim.state.SetAnimation(0, "animation", false);
		yield return new WaitForSeconds(1f);
		anim.state.TimeScale = 0.45f;
		yield return new WaitForSeconds(1f);
		GrowUpEffect();
		yield return new WaitForSeconds(0.3f);
		anim.transform.localPosition = new Vector3(0f, 0f, -3f);
		anim.state.TimeScale = 0.15f;
		Ps_Back.SetActive(true);
		StartFadeOut(1f);
		StartCoroutine(ObjectColorEffecting(mType));
	}

	/// <summary>
	/// The result appears 0.6s into this step, as an explosion on failure or as the pet, name and
	/// note on success. NewEffect follows at 0.8s and EndAction at 2.1s.
	/// </summary>
	private IEnumerator ObjectColorEffecting(int mType)
	{
		yield return new WaitForSeconds(0.6f);
		Ps_MainLight.gameObject.SetActive(true);
		StartMainLightOpacity(0.8f);
		FrequencyFunction.OneShotAudio("Sounds/UI/Main/PickupComplete");
		if (!IsSuccess)
		{
			Sk_FailEffect.gameObject.SetActive(true);
			Sk_FailEffect.state.SetAnimation(0, "explosion", false);
		}
		else
		{
			Go_BackLight.SetActive(true);
			Spine_MiniSATI.SetActive(true);
			Fnt_Name.gameObject.SetActive(true);
			Fnt_Note.Text = Localization.instance.Get("GetMiniSATI");
		}
		anim.transform.localPosition = new Vector3(0f, -100f, -3f);
		yield return new WaitForSeconds(0.2f);
		NewEffect();
		yield return new WaitForSeconds(1.3f);
		EndAction();
	}

	/// <summary>
	/// Ends the sequence at normal speed. The share button is pointed at PictureShare only when not
	/// recording, and otherwise keeps its existing method. From here on, a tap anywhere calls Die.
	/// </summary>
	private void EndAction()
	{
		Time.timeScale = 1f;
		Setting.AudioSpeedUpFlag = false;
		if (IsSuccess)
		{
			Go_ShareBtn.SetActive(true);
			if (!Setting.IsRecordingToEveryPlay)
			{
				UIButton component = Go_ShareBtn.GetComponent<UIButton>();
				if (component != null)
				{
					component.methodToInvoke = "PictureShare";
				}
			}
		}
		ActionBtn.transform.localPosition = new Vector3(0f, 0f, -1f);
		ActionBtn.scriptWithMethodToInvoke = this;
		ActionBtn.methodToInvoke = "Die";
		StartCoroutine(TwinkleText(Localization.instance.Get("taptocontinue"), Fnt_TapToContinue));
	}

	/// <summary>
	/// Toggles the share panel on each call.
	/// </summary>
	private void OpenShare()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		Go_ShareObj.SetActive(!Go_ShareObj.activeInHierarchy);
	}

	/// <summary>
	/// The pet name is the text before the first '!', which NameSetting appended; for example
	/// "Name!" gives "Name". Only the path of Pickup.png is built here; the image is not written by
	/// this method.
	/// </summary>
	private void PictureShare()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		string imagePath = System.IO.Path.Combine(Application.persistentDataPath, "Pickup.png");
		string petName = Fnt_Name.text.Split('!')[0];
		string shareMent = string.Format(Localization.instance.Get("ShareMentPetGacha_Fusion"), petName);
		string message = Mng_Text.CombineString(shareMent, PluginIDManager.Instance.GetAppStoreLink());
		if (NotificationManager.Instance != null)
		{
			NotificationManager.Instance.OpenActionSheetWithImagePath(imagePath, message);
		}
		if (Mng_DailyMission.Instance != null)
		{
			Mng_DailyMission.Instance.AddValue(MissionKind.B_5_ShareGacha, 1);
		}
		GameData.GetShareReward(Go_ShareReward);
	}

	/// <summary>
	/// Blinks the text until destroyed. Each phase waits 36 fixed updates, because checkPoint
	/// counts from 0 until it passes 35, and then alpha flips between 0 and 1.
	/// </summary>
	private IEnumerator TwinkleText(string Message, SpriteText font)
	{
		font.Text = Message;
		while (true)
		{
			int breakPoint = 35;
			int checkPoint = 0;
			while (true)
			{
				if (breakPoint < checkPoint)
				{
					break;
				}
				checkPoint++;
				yield return new WaitForFixedUpdate();
			}
			font.Color = new Color(1f, 1f, 1f, 0f);
			checkPoint = 0;
			while (true)
			{
				if (breakPoint < checkPoint)
				{
					break;
				}
				checkPoint++;
				yield return new WaitForFixedUpdate();
			}
			font.Color = new Color(1f, 1f, 1f, 1f);
		}
	}

	private void GrowUpEffect()
	{
		PS_WhiteBling.gameObject.SetActive(true);
		StartCoroutine(BlingWhiteEffectInCoroutine(1, 16f));
	}

	/// <summary>
	/// With Direction 1, the size grows from 0 to 25 units at 16 units per second, both scaled by
	/// sizeProportion, so growth takes about 1.56s. ColorSpeed works out to 1.28 per second. Alpha
	/// therefore reaches 1 about halfway through, pauses 0.1s, then fades back toward 0 by the end.
	/// A Direction of 0 or less shrinks from the maximum instead. The sprite is hidden when the
	/// loop ends.
	/// </summary>
	private IEnumerator BlingWhiteEffectInCoroutine(int Direction, float Speed)
	{
		Speed *= ResolutionController.sizeProportion;
		float MaxSize = 25f * ResolutionController.sizeProportion;
		PS_WhiteBling.transform.localScale = Vector3.zero;
		Color TmpColor = PS_WhiteBling.Color;
		TmpColor.a = 0f;
		float ColorSpeed = 1f / (MaxSize / Speed) * 2f;
		float TmpSize;
		if (Direction > 0)
		{
			TmpSize = 0f;
		}
		else
		{
			TmpSize = MaxSize;
			Speed *= -1f;
		}
		PS_WhiteBling.gameObject.SetActive(true);
		while (true)
		{
			TmpSize += Time.deltaTime * Speed;
			if (Speed > 0f)
			{
				if (TmpSize < MaxSize)
				{
					PS_WhiteBling.transform.localScale = Vector3.one * TmpSize;
				}
				else
				{
					break;
				}
			}
			else if (TmpSize > 0f)
			{
				PS_WhiteBling.transform.localScale = Vector3.one * TmpSize;
			}
			else
			{
				break;
			}
			TmpColor.a += Time.deltaTime * ColorSpeed;
			PS_WhiteBling.Color = TmpColor;
			if (ColorSpeed > 0f)
			{
				if (TmpColor.a >= 1f)
				{
					ColorSpeed *= -1f;
					yield return new WaitForSeconds(0.1f);
				}
			}
			else if (TmpColor.a <= 0f)
			{
				ColorSpeed *= -1f;
			}
			yield return new WaitForFixedUpdate();
		}
		PS_WhiteBling.gameObject.SetActive(false);
	}

	public void StartFadeIn(float time)
	{
		StartCoroutine(FadeInCoroutine(time));
	}

	/// <summary>
	/// Raises alpha linearly from its current value to 1 over fadeTime. It stops at once if alpha
	/// is already 1, and it always finishes on exactly 1.
	/// </summary>
	private IEnumerator FadeInCoroutine(float fadeTime)
	{
		float alphaInitial = ActionBtn.Color.a;
		ActionBtn.Color = new Color(0f, 0f, 0f, alphaInitial);
		float time = 0f;
		Color TmpColor;
		while (time <= fadeTime)
		{
			if (alphaInitial >= 1f)
			{
				break;
			}
			time += Time.deltaTime;
			float timePercent = time / fadeTime;
			TmpColor = ActionBtn.Color;
			TmpColor.a = alphaInitial + (1f - alphaInitial) * timePercent;
			ActionBtn.Color = TmpColor;
			yield return new WaitForSeconds(0.01f);
		}
		TmpColor = ActionBtn.Color;
		TmpColor.a = 1f;
		ActionBtn.Color = TmpColor;
	}

	public void StartFadeOut(float time)
	{
		StartCoroutine(FadeOutCoroutine(time));
	}

	/// <summary>
	/// Forces the overlay opaque, waits 0.3s, then lowers alpha linearly to exactly 0 over
	/// fadeTime.
	/// </summary>
	private IEnumerator FadeOutCoroutine(float fadeTime)
	{
		ActionBtn.Color = new Color(0f, 0f, 0f, 1f);
		float alphaInitial = ActionBtn.Color.a;
		float time = 0f;
		yield return new WaitForSeconds(0.3f);
		Color TmpColor;
		while (time <= fadeTime)
		{
			if (alphaInitial <= 0f)
			{
				break;
			}
			time += Time.deltaTime;
			float timePercent = time / fadeTime;
			TmpColor = ActionBtn.Color;
			TmpColor.a = alphaInitial - alphaInitial * timePercent;
			ActionBtn.Color = TmpColor;
			yield return new WaitForSeconds(0.01f);
		}
		TmpColor = ActionBtn.Color;
		TmpColor.a = 0f;
		ActionBtn.Color = TmpColor;
	}

	/// <summary>
	/// Sets the global speed-up flag and doubles every OneShot_Audio found in the scene at this
	/// moment. EndAction and Die clear the flag.
	/// </summary>
	private void AudioSpeed(float value)
	{
		Setting.AudioSpeedUpFlag = true;
		OneShot_Audio[] array = Object.FindObjectsOfType(typeof(OneShot_Audio)) as OneShot_Audio[];
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
			{
				array[i].Speed(2f);
			}
		}
	}

	/// <summary>
	/// Opens info for the last entry in GameData.pets, and only on success. It also refreshes any
	/// open fusion lab box and advances the tutorial.
	/// </summary>
	private void Die()
	{
		if (BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.SetBlockState(false);
		}
		Time.timeScale = 1f;
		Setting.AudioSpeedUpFlag = false;
		MessageBox_FusionLab messageBox_FusionLab = Object.FindObjectOfType(typeof(MessageBox_FusionLab)) as MessageBox_FusionLab;
		if (messageBox_FusionLab != null)
		{
			messageBox_FusionLab.Refresh();
			messageBox_FusionLab.PurchaseRefreshImm();
		}
		if (IsSuccess && Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0f, 0f, -85f), GameData.pets.Count - 1);
		}
		if (Mng_MainTutorial.Instance != null)
		{
			Mng_MainTutorial.Instance.NextFlagReturn();
		}
		if (Mng_Sound.Instance != null)
		{
			Mng_Sound.Instance.BGMVolumeControl(1f);
		}
		Object.Destroy(base.gameObject);
	}
}
