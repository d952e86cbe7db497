/*
 * Runs the scripted tutorial stages on top of the play scene. StartTutorial starts the looping
 * music, hides the helper visuals, builds the pool of guide dots and starts the timer. It then
 * launches one stage coroutine, chosen by the stage index and, for stage 0, by the OnBot value.
 * Each stage moves through dialogue popups, enemy spawns placed by screen fractions, and practice
 * loops that wait until no sound wave is alive and every listed apple is inactive. Finger hints
 * run in their own coroutines, guarded by OnFingerAnim and stopped through OnExitAnimCoroutine.
 * While a hint runs, FixedUpdate redraws the dotted spline from the sound ball to the touch
 * markers. A stage ends through ClearTutorial, or, on the OnBot path, by reloading the current
 * level.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Holds all tutorial state and reads and writes the Mng_Controller, Mng_Score, GameManager and
/// SATIController singletons directly, so those instances must exist before StartTutorial is
/// called.
/// </summary>
public class Mng_Tutorial : MonoBehaviour {
	/// <summary>
	/// DrawDottedLine overwrites the first three control points of this spline on every redraw. The
	/// OnBot stage also passes it to Mng_Controller.Fire, so a shot follows the last drawn guide.
	/// </summary>
	public BezierSplineComponent Path;
	/// <summary>
	/// Created once in CreateDottedLine. DrawDottedLine rewinds it to offset 0 before it walks the
	/// spline again.
	/// </summary>
	private BaseSpline.SplineIterator Path_Iterator;

	/// <summary>
	/// The block panel is either faded over the whole scene or parented to an emphasized object by
	/// SetBlockToObject. Its active state is also a signal: several wait loops end as soon as it
	/// becomes inactive.
	/// </summary>
	public UIButton Emphasis_Block;
	public SpriteText Lbl_After1Year;
	public EmphasisObject Emphasis_Health;
	public EmphasisObject Emphasis_Shield;
	public EmphasisObject Emphasis_PrgWave;
	public EmphasisObject Emphasis_PowerShot;

	public SkeletonAnimation GO_ShakeHand;
	public GameObject GO_RockPoint;

	public GameObject DottedLineParent;
	/// <summary>
	/// Holds MaxCountOfDots sprites. It stays null until CreateDottedLine runs, which is why
	/// ResetDottedLine and DrawDottedLine check for null.
	/// </summary>
	private PackedSprite[] PS_DottedLine;
	private int MaxCountOfDots;
	private float IntervalOfDottedLine;
	private float MaxLength;

	/// <summary>
	/// Seconds the current hint has been holding. Both finger coroutines add to it, including
	/// during their one-second waits, and DrawDottedLine divides it by FullPowerTime to get
	/// TouchRate.
	/// </summary>
	private float TouchTime;

	/// <summary>
	/// Chooses the L or R thumb animation set for the first finger. The second finger always gets
	/// the opposite set.
	/// </summary>
	private bool IsFirstFingerLeft;

	/// <summary>
	/// How long the hint holds for a full charge. A value of 0 selects the touch animations instead
	/// of hold, and DrawDottedLine then skips the charge-stage logic.
	/// </summary>
	private float FullPowerTime;
	/// <summary>
	/// Charge stage shown by the hint: 0, 1 or 2. PlayFingerAnim resets it to 0. Only
	/// DrawDottedLine raises it, one step per call and never past Mng_Controller.MaxLevelFullPower.
	/// It also serves as the animation index of the touch markers.
	/// </summary>
	public int LastFullPowerState;
	/// <summary>
	/// TouchTime divided by FullPowerTime, clamped to 1. When FullPowerTime is 0 it is not
	/// recomputed, so it keeps its last value.
	/// </summary>
	public float TouchRate;

	public Transform Tf_ControllerGuideLeft;
	public Transform Tf_ControllerGuideRight;

	public SkeletonAnimation animFingerLeft;
	public SkeletonAnimation animFingerRight;

	/// <summary>
	/// Prefabs indexed by AppleTutorialIndex. SpawnApple maps indices 0, 1 and 2 to the three
	/// tutorial apple enemy types.
	/// </summary>
	public Enemies_AppleTutorial[] Pf_AppleTutorial;

	/// <summary>
	/// Pooled tutorial apples. Each is named after the prefab index it came from, so GetPooledEnemy
	/// can match reuse by name.
	/// </summary>
	public List<Enemies_AppleTutorial> listPooledEnemy = new List<Enemies_AppleTutorial>();
	/// <summary>
	/// Apples of the current practice round. The success check scans this list for any still-active
	/// object.
	/// </summary>
	private List<Enemies_AppleTutorial> listEnemies = new List<Enemies_AppleTutorial>();

	public GameObject GO_ItemBomb;
	public GameObject GO_Progress;

	AudioSource AS_BGM;

	/// <summary>
	/// Touch markers. The In sprites are the ones moved, and each Out sprite is copied onto its In
	/// sprite. DrawDottedLine checks whether PS_TouchSecondIn is active to decide between the
	/// one-finger and the two-finger path shape.
	/// </summary>
	public PackedSprite PS_TouchFirstIn;
	public PackedSprite PS_TouchFirstOut;
	public PackedSprite PS_TouchSecondIn;
	public PackedSprite PS_TouchSecondOut;

	/// <summary>
	/// Start and end points used by the positional hint. Every positional call here passes the same
	/// start and end, so the markers stay in place.
	/// </summary>
	private Vector3 FirstFinger_StartingPos;
	private Vector3 FirstFinger_EndingPos;
	private Vector3 SecondFinger_StartingPos;
	private Vector3 SecondFinger_EndingPos;
	/// <summary>
	/// Number of fingers in the hint. ResetDottedLine sets it to 0. Setting finger 0 raises it to
	/// 1, and setting finger 1 makes it 2. Setting finger 0 after finger 1 keeps it at 2.
	/// </summary>
	private int FingerCount;
	/// <summary>
	/// True when the last SetFinger call used the Transform overload. PlayFingerAnim uses it to
	/// pick the follow coroutine or the positional one.
	/// </summary>
	private bool OnFollow;
	private Transform Tf_TargetFirst;
	private Transform Tf_TargetSecond;
	/// <summary>
	/// Far off-screen parking spot (y 10000) for dots that are not in use.
	/// </summary>
	private Vector3 HidePosDots;

	/// <summary>
	/// Stage 0 picks the OnBot demo or the normal first lesson, and indices 2 and 4 start the other
	/// two lessons. Any other index still sets up music, dots and the timer but starts no stage
	/// coroutine.
	/// </summary>
	public void StartTutorial(int StageIndex) {
		Emphasis_Health.HideExplanation();
		Emphasis_PrgWave.HideExplanation();
		Emphasis_Shield.HideExplanation();

		// Each call adds a new AudioSource. A panLevel of 0 makes it play as non-positional 2D
		// sound.
		AS_BGM = gameObject.AddComponent("AudioSource") as AudioSource;
		AS_BGM.clip = Resources.Load("Sounds/40_Play/BGM/tutorial_bgm", typeof(AudioClip)) as AudioClip;
		AS_BGM.panLevel = 0f;
		AS_BGM.loop = true;
		AS_BGM.volume = 0.5f;
		AS_BGM.playOnAwake = false;
		// The source is created and configured even when music is off, so the null check in
		// ClearTutorial still finds it and can Stop it.
		if(Setting.isBGM) {
			AS_BGM.Play();
		}

		GO_ItemBomb.SetActive(false);

		// Without OnBot, the block panel and the year label are hidden. With OnBot, the block
		// starts opaque black and the label transparent, so Tutorial00InCoroutine can fade the
		// label in and then fade the block away.
		if(GameManager.instance.OnBot.Get() <= 0) {
			Emphasis_Block.gameObject.SetActive(false);
			Lbl_After1Year.gameObject.SetActive(false);
		}
		else {
			Emphasis_Block.Color = new Color(0f, 0f, 0f, 1f);
			Lbl_After1Year.Color = new Color(1f, 1f, 1f, 0f);
		}

		animFingerLeft.gameObject.SetActive(false);
		animFingerRight.gameObject.SetActive(false);
		GO_ShakeHand.gameObject.SetActive(false);
		GO_RockPoint.SetActive(false);

		// CreateDottedLine must run before any SetDotColor call, because SetDotColor indexes
		// PS_DottedLine up to MaxCountOfDots without a null check.
		CreateDottedLine();
		ResetDottedLine();
    	GameManager.gameState = GameState.Play;
		Mng_Timer.TimeRate = 1f;
		Mng_Timer.StartTimer();
		// The controller is enabled here, but every stage coroutine disables it again in its first
		// lines, before its first yield.
		SetController(true);

		BookManager.AddObjectToCollection("Enemies", 0);
		BookManager.AddObjectToCollection("Enemies", 10);
		BookManager.AddObjectToCollection("Enemies", 20);

		switch(StageIndex) {
			case 0:
				if(GameManager.instance.OnBot.Get() > 0) {
					StartCoroutine(Tutorial00InCoroutine());
				}
				else {
					StartCoroutine(Tutorial0InCoroutine());
				}
				break;
			case 2:
				StartCoroutine(Tutorial1InCoroutine());
				break;
			case 4:
				StartCoroutine(Tutorial2InCoroutine());
				break;
		}
	}

	/// <summary>
	/// Drives the OnBot demonstration. It precharges the power shot and caps full power at 2. Then
	/// it fades the year label and the block, shows one dialogue line, and plays three waves: the
	/// first two are fired along Path with hint fingers following chosen enemies, and the third
	/// uses FirePowerShot. A closing dialogue follows, and the level reloads.
	/// </summary>
	private IEnumerator Tutorial00InCoroutine() {
		SetFingerAlpha(1f);
		SetDotColor(new Color(1f, 1f, 1f, 1f));
		SetController(false);
		Mng_Controller.instance.MaxLevelFullPower = 2;
		SaveScoreSeed();
		// Setting state 3 and the delta to the full PowerShotTime shows the gauge as fully
		// charged. The third wave spends this charge through FirePowerShot.
		Mng_Controller.PowerShotState = 3;
		Mng_Controller.instance.PowerShotDeltaTime = Mng_Controller.instance.PowerShotTime;
		Mng_Controller.instance.RenewPrgPowerShot();
		Mng_Controller.instance.RenewColorPrgPowerShot();

		// Timing: the label fades in over 1 s and stays until the 2.5 s wait ends, then fades out
		// over 1 s. After 1.5 s the label is hidden and the block fades out over 1 s. A further
		// 1.5 s passes before the dialogue appears.
		Lbl_After1Year.Text = Localization.instance.Get("Tutorial_00_year");
		RenderingEffect.instance.FadeIn(Lbl_After1Year, 1f, 1f);
		yield return new WaitForSeconds(2.5f);
		RenderingEffect.instance.FadeOut(Lbl_After1Year, 1f);
		yield return new WaitForSeconds(1.5f);
		Lbl_After1Year.gameObject.SetActive(false);
		RenderingEffect.instance.FadeOut(Emphasis_Block, 1f);
		yield return new WaitForSeconds(1f);
		Emphasis_Block.gameObject.SetActive(false);
		yield return new WaitForSeconds(1.5f);

		Popup_Dialogue popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.ShowBlock();
			
			popupDialogue.Renew(DialogueFace.DJ0, Localization.instance.Get("Tutorial_00_00"), -1, true);
			// This waits for the popup's GameObject to go inactive, not for its Finished flag,
			// unlike the multi-line dialogues further down.
			while(true) {
				if(!popupDialogue.gameObject.activeInHierarchy) {
					break;
				}
				yield return new WaitForFixedUpdate();
			}
		}
		yield return new WaitForSeconds(0.5f);

		// Wave one spawns eleven apples and keeps their transforms in spawn order, because the
		// hints below pick targets by index. Index 10 is the Level 1 apple at (0.337, 0.77), and
		// index 7 is the one at (0.815, 0.695).
		List<Transform> listTmpEnemies = new List<Transform>();

		// 첫번째 웨이브
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.409f, 0.857f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.253f, 0.857f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.167f, 0.770f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.253f, 0.695f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.409f, 0.695f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.508f, 0.770f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.68f, 0.758f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.815f, 0.695f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.81f, 0.58f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.74f, 0.45f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.337f, 0.77f), 0, 1).transform);

		// The brief wait lets the freshly spawned enemies run before their transforms become
		// finger targets.
		yield return new WaitForSeconds(0.05f);
		SATIController.instance.PlayAnim_AttackReady();
		Mng_Controller.instance.CreateSoundBall();
		ResetDottedLine();
		SetStartFinger(false);
		// Setting finger 1 first makes FingerCount 2, and setting finger 0 afterwards keeps it at
		// 2. Both use the Transform overload, so OnFollow is true and the follow coroutine runs.
		SetFinger(1, listTmpEnemies[10]);
		SetFinger(0, listTmpEnemies[7]);
		// The hint gets the full-power time, so the charge stages shown by DrawDottedLine rise as
		// TouchTime grows. After 3 s the shot is forced to full charge and fired along the current
		// Path, which DrawDottedLine last shaped from the sound ball through both targets.
		PlayFingerAnim(2f, 2f, Mng_Controller.instance.GetFullPowerTime());
		yield return new WaitForSeconds(3f);
		Mng_Controller.instance.IsPowerUpState = true;
    	Mng_Controller.instance.TouchRate = 1f;
		Mng_Controller.instance.LevelFullPower = 2;
		Mng_Controller.instance.Fire(Path);
		// Raising the exit flag makes the follow coroutine leave its loop at its next check. Its
		// cleanup then clears OnFingerAnim one second later.
		OnExitAnimCoroutine = true;
		ResetDottedLine();
		// The wait uses Mng_Wave.CountOfEnemies, so it ends only when no enemy of any kind is
		// left, not only those in listTmpEnemies.
		while(true) {
			if(Mng_Wave.CountOfEnemies <= 0) {
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(2f);
		listTmpEnemies.Clear();

		// 두번째 웨이브
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.170f, 0.456f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.189f, 0.576f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.293f, 0.683f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.435f, 0.770f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.591f, 0.840f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.780f, 0.878f), 0, 1).transform);
		
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.775f, 0.763f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.775f, 0.649f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.775f, 0.540f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.775f, 0.427f)).transform);

		yield return new WaitForSeconds(0.05f);
		SATIController.instance.PlayAnim_AttackReady();
		Mng_Controller.instance.CreateSoundBall();
		ResetDottedLine();
		SetStartFinger(true);
		// Wave two hints at index 5, the apple at (0.780, 0.878), and index 1, the apple at
		// (0.189, 0.576). The four watermelons take indices 6 to 9 and are not targeted.
		SetFinger(1, listTmpEnemies[5]);
		SetFinger(0, listTmpEnemies[1]);
		PlayFingerAnim(2f, 2f, Mng_Controller.instance.GetFullPowerTime());
		yield return new WaitForSeconds(3f);
		Mng_Controller.instance.IsPowerUpState = true;
    	Mng_Controller.instance.TouchRate = 1f;
		Mng_Controller.instance.LevelFullPower = 2;
		Mng_Controller.instance.Fire(Path);
		OnExitAnimCoroutine = true;
		ResetDottedLine();
		while(true) {
			if(Mng_Wave.CountOfEnemies <= 0) {
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(2f);
		listTmpEnemies.Clear();

		// 세번째 웨이브
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.230f, 0.576f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.360f, 0.594f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.500f, 0.608f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.640f, 0.594f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.770f, 0.576f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.190f, 0.700f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.350f, 0.723f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.500f, 0.734f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.650f, 0.723f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerApple.SpawnApple(SpawnType.Normal, GetScreenPos(0.810f, 0.700f), 0, 1).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.130f, 0.822f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.320f, 0.847f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.500f, 0.858f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.680f, 0.847f)).transform);
		listTmpEnemies.Add(Spawner_Enemies.instance.spawnerWatermelon.SpawnWatermelon(SpawnType.Normal, GetScreenPos(0.870f, 0.822f)).transform);
		
		// Wave three gets no finger hint. After 3 s the power shot charged at the start of this
		// coroutine is fired.
		yield return new WaitForSeconds(3f);
		Mng_Controller.instance.FirePowerShot();
		while(true) {
			if(Mng_Wave.CountOfEnemies <= 0) {
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(2f);

		#region 튜토리얼 마무리 대화
		// The closing dialogue shows two lines, each ending on the popup's Finished flag. The loop
		// stops once the index reaches 2.
		SetController(false);
		popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.ShowBlock();

			int DialogueIndex = 0;;
			while(true) {
				switch(DialogueIndex) {
					case 0	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get(Mng_Text.CombineString(
							new string[] { "Tutorial_00_01" })), -1, false);
						break;
					}
					case 1	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get(Mng_Text.CombineString(
							new string[] { "Tutorial_00_02" })), -1, true);
						break;
					}
				}
				while(true) {
					if(popupDialogue.Finished) {
						break;
					}
					yield return new WaitForFixedUpdate();
				}
				yield return new WaitForSeconds(0.1f);

				DialogueIndex++;
				if(DialogueIndex >= 2) {
					break;
				}
			}
		}
		#endregion
		#region 그 다음 페이즈 화면 처리
		yield return new WaitForSeconds(1f);
		Emphasis_Block.gameObject.SetActive(true);
		RenderingEffect.instance.FadeIn(Emphasis_Block, 1f, 1f);
		yield return new WaitForSeconds(1f);
		// Clearing LoadedByLoader comes before the reload of the same scene, which continues the
		// tutorial from there.
		GameManager.LoadedByLoader = false;
		Application.LoadLevel(Application.loadedLevel); // 튜토리얼 1 시작하면서 페이즈2 보여줌
		#endregion
	}

	/// <summary>
	/// Drives the first lesson. It shows intro dialogue with the block behind the popup, emphasizes
	/// the health, shield and wave gauges, and shows a charging dialogue. Three practice rounds
	/// follow, with MaxLevelFullPower 0, 1 and 2. Each round keeps its hint running until its three
	/// apples are cleared. A final line is shown, then ClearTutorial runs.
	/// </summary>
	private IEnumerator Tutorial0InCoroutine() {
		SetFingerAlpha(1f);
		SetDotColor(new Color(1f, 1f, 1f, 0.7f)); // 점선 살짝 투명하게
		SetController(false);

		Popup_Dialogue popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.HideBlock();
			// The popup's own block is hidden, and Emphasis_Block is parented to the popup
			// instead, one unit off on local z.
			SetBlockToObject(popupDialogue.gameObject);
			
			int DialogueIndex = 0;
			while(true) {
				switch(DialogueIndex) {
					case 0	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get(Mng_Text.CombineString(
							new string[] { "Tutorial_01_01" })), -1, false);
						break;
					}
					case 1	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get(Mng_Text.CombineString(
							new string[] { "Tutorial_01_02" })), -1, true);
						break;
					}
				}
				while(true) {
					if(popupDialogue.Finished) {
						break;
					}
					yield return new WaitForFixedUpdate();
				}
				yield return new WaitForSeconds(0.1f);
				// The block is detached after every line but stays active. RemoveBlockFromObject
				// deactivates it once the dialogue loop ends.
				Emphasis_Block.transform.parent = null;

				DialogueIndex++;
				if(DialogueIndex >= 2) {
					break;
				}
			}
		}

		RemoveBlockFromObject();

		// The three emphasis coroutines run side by side. Each calls SetBlockToObject before its
		// first yield, so the block ends up on the last target, PrgWave. The first coroutine to
		// exit deactivates the block through RemoveBlockFromObject, and the others then exit at
		// their next check once their own 1 s minimum has passed.
		StartEmphasisObject(Emphasis_Health, 0.1f, 2f);
		StartEmphasisObject(Emphasis_Shield, 0.1f, 5f);
		StartEmphasisObject(Emphasis_PrgWave, 0.1f, 2f);

		yield return new WaitForSeconds(1f);
		// This waits until one of the emphasis coroutines has removed the block.
		while(true) {
			yield return new WaitForFixedUpdate();
			if(!Emphasis_Block.gameObject.activeInHierarchy) {
				break;
			}
		}
		
		#region 튜토리얼 - 차지 관련
		SetController(false);
		popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.HideBlock();
			SetBlockToObject(popupDialogue.gameObject);
			
			int DialogueIndex = 0;
			while(true) {
				switch(DialogueIndex) {
					case 0	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get(Mng_Text.CombineString(
							new string[] { "Tutorial_01_03" })), 100, false);
						break;
					}
					case 1	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get(Mng_Text.CombineString(
							new string[] { "Tutorial_01_04" })), 101, false);
						break;
					}
					case 2	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get(Mng_Text.CombineString(
							new string[] { "Tutorial_01_05" })), -1, true);
						break;
					}
				}
				while(true) {
					if(popupDialogue.Finished) {
						break;
					}
					yield return new WaitForFixedUpdate();
				}
				yield return new WaitForSeconds(0.1f);
				Emphasis_Block.transform.parent = null;

				DialogueIndex++;
				if(DialogueIndex >= 3) {
					break;
				}
			}
		}
		RemoveBlockFromObject();
		#endregion

		// 미션 튜토리얼
		yield return new WaitForSeconds(1f);
		
		SetController(true);
		// With MaxLevelFullPower 0, DrawDottedLine cannot raise LastFullPowerState, so this round
		// only teaches a plain touch.
		Mng_Controller.instance.MaxLevelFullPower = 0;
		SaveScoreSeed();
		// Each pass resets the combo and spawns three fresh apples from the pool. The inner loop
		// exits only through its success branch.
		while(true) {
			Mng_Score.instance.ResetCombo();
			listEnemies.Clear();
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.3f, 0.62f)));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.5f, 0.64f)));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.7f, 0.62f)));
			int TargetValue = listEnemies.Count;
			bool Success = false;

			while(true) {
				// A new hint starts whenever the previous one has fully finished. Since
				// OnFingerAnim clears one second after a hint ends, the hint repeats for as long
				// as the round lasts.
				if(!OnFingerAnim) {
					ResetDottedLine();
					SetStartFinger(true);
					SetFinger(1, GetScreenPos(0.825f, 0.61f), GetScreenPos(0.825f, 0.61f));
					SetFinger(0, GetScreenPos(0.175f, 0.61f), GetScreenPos(0.175f, 0.61f));
					// A FullPowerTime of 0 selects the touch animations, and no charge stage is
					// shown.
					PlayFingerAnim(2f, 2f, 0f);
				}

				// Success needs both conditions: no sound wave is alive, and every apple in
				// listEnemies is inactive. An apple still on screen, or a wave still travelling,
				// keeps the round going.
				if(Mng_Controller.CurrentSoundWaveCount <= 0) {
					bool Escape = true;
					for(int a = 0 ; a < listEnemies.Count ; a++) {
						if(listEnemies[a].gameObject.activeInHierarchy) {
							Escape = false;
							break;
						}
					}
					if(Escape) {
						Success = true;
						break;
					}
				}
				yield return new WaitForFixedUpdate();
			}
			if(Success) {
				break;
			}
		}
		OnExitAnimCoroutine = true;
		ResetDottedLine();
		yield return new WaitForSeconds(1f);
		SetController(true);
		Mng_Controller.instance.MaxLevelFullPower = 1;
		// The goal popup is created here and reused for the next round. Only its text and colour
		// change.
		Popup_TutoFullPower TutoFullPopup = (Popup_TutoFullPower)Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_TutoFullPower", typeof(Popup_TutoFullPower)) as Popup_TutoFullPower);
		TutoFullPopup.RenewGoal(Localization.instance.Get("Tutorial_UI_Yellow_Charging"), new Color(1f, 0.878f, 0.055f, 1f));
		SaveScoreSeed();
		while(true) {
			Mng_Score.instance.ResetCombo();
			listEnemies.Clear();
			// These apples use prefab index 1, so they get the TutorialApple1 type.
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.3f, 0.66f), 1));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.5f, 0.62f), 1));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.7f, 0.54f), 1));
			int TargetValue = listEnemies.Count;
			bool Success = false;

			while(true) {
				if(!OnFingerAnim) {
					ResetDottedLine();
					SetStartFinger(false);
					SetFinger(0, GetScreenPos(0.7f, 0.54f), GetScreenPos(0.7f, 0.54f));
					SetFinger(1, GetScreenPos(0.3f, 0.66f), GetScreenPos(0.3f, 0.66f));
					// The hint holds for the second-power time. DrawDottedLine then reaches
					// TmpLastRate and shows stage 1, which is the cap in this round.
					PlayFingerAnim(0.5f, 0.5f, Mng_Controller.instance.GetSecondPowerTime());
				}

				if(Mng_Controller.CurrentSoundWaveCount <= 0) {
					bool Escape = true;
					for(int a = 0 ; a < listEnemies.Count ; a++) {
						if(listEnemies[a].gameObject.activeInHierarchy) {
							Escape = false;
							break;
						}
					}
					if(Escape) {
						Success = true;
						break;
					}
				}
				yield return new WaitForFixedUpdate();
			}
			if(Success) {
				break;
			}
		}
		OnExitAnimCoroutine = true;
		ResetDottedLine();
		yield return new WaitForSeconds(1f);
		// Raising the cap to 2 lets the hint and the controller reach the last charge stage.
		Mng_Controller.instance.MaxLevelFullPower = 2;
		TutoFullPopup.RenewGoal(Localization.instance.Get("Tutorial_UI_Red_Charging"), new Color(1f, 0.372f, 0.16f, 1f));
		SaveScoreSeed();
		while(true) {
			Mng_Score.instance.ResetCombo();
			listEnemies.Clear();
			// These index-2 apples may be raised to Level 1 by SpawnApple, depending on the saved
			// clear round and episode.
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.3f, 0.54f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.5f, 0.62f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.7f, 0.66f), 2));
			int TargetValue = listEnemies.Count;
			bool Success = false;

			while(true) {
				if(!OnFingerAnim) {
					ResetDottedLine();
					SetStartFinger(true);
					SetFinger(0, GetScreenPos(0.3f, 0.54f), GetScreenPos(0.3f, 0.54f));
					SetFinger(1, GetScreenPos(0.7f, 0.66f), GetScreenPos(0.7f, 0.66f));
					PlayFingerAnim(0.5f, 0.5f, Mng_Controller.instance.GetFullPowerTime());
				}

				if(Mng_Controller.CurrentSoundWaveCount <= 0) {
					bool Escape = true;
					for(int a = 0 ; a < listEnemies.Count ; a++) {
						if(listEnemies[a].gameObject.activeInHierarchy) {
							Escape = false;
							break;
						}
					}
					if(Escape) {
						Success = true;
						break;
					}
				}
				yield return new WaitForFixedUpdate();
			}
			if(Success) {
				break;
			}
		}
		SetController(false);
		OnExitAnimCoroutine = true;
		ResetDottedLine();
		TutoFullPopup.gameObject.SetActive(false);
		yield return new WaitForSeconds(1f);
		SetController(false);
		popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.ShowBlock();
			popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get("Tutorial_01_06"), -1, true);
			while(true) {
				if(popupDialogue.Finished) {
					break;
				}
				yield return new WaitForFixedUpdate();
			}
			yield return new WaitForSeconds(0.1f);			
		}
		yield return new WaitForSeconds(1f);

		ClearTutorial();
	}

	/// <summary>
	/// Drives the second lesson. After a two-line dialogue, two practice rounds each spawn six
	/// index-2 apples, and GO_RockPoint marks where the second finger holds. A closing two-line
	/// dialogue follows, then ClearTutorial.
	/// </summary>
	private IEnumerator Tutorial1InCoroutine() {
		SetFingerAlpha(1f);
		SetDotColor(new Color(1f, 1f, 1f, 0.7f)); // 점선 살짝 투명하게
		SetController(false);

		#region 주먹 차니까 차지다됐다는 것 알려주기
		Popup_Dialogue popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.HideBlock();
			SetBlockToObject(popupDialogue.gameObject);
			
			int DialogueIndex = 0;
			while(true) {
				switch(DialogueIndex) {
					case 0	: {
						popupDialogue.Renew(DialogueFace.DJ0, Localization.instance.Get("Tutorial_02_01"), -1, false);
						break;
					}
					case 1	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get("Tutorial_02_02"), 103, true);
						break;
					}
				}
				while(true) {
					if(popupDialogue.Finished) {
						break;
					}
					yield return new WaitForFixedUpdate();
				}
				yield return new WaitForSeconds(0.1f);
				Emphasis_Block.transform.parent = null;

				DialogueIndex++;
				if(DialogueIndex >= 2) {
					break;
				}
			}
		}
		RemoveBlockFromObject();
		#endregion

		yield return new WaitForSeconds(1f);
		
		Popup_TutoFullPower TutoFullPopup = (Popup_TutoFullPower)Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_TutoFullPower", typeof(Popup_TutoFullPower)) as Popup_TutoFullPower);
		TutoFullPopup.RenewGoal(Localization.instance.Get("Tutorial_UI_MiniSati_Effect"), new Color(1f, 0.372f, 0.16f, 1f));

		SaveScoreSeed();
		SetController(true);
		while(true) {
			Mng_Score.instance.ResetCombo();
			TutoFullPopup.gameObject.SetActive(true);
			GO_RockPoint.SetActive(true);
			// The rock marker sits exactly where the second finger of this round's hint is placed.
			GO_RockPoint.transform.position = GetScreenPos(0.75f, 0.68f);
			listEnemies.Clear();
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.28f, 0.36f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.34f, 0.47f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.46f, 0.56f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.75f, 0.36f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.75f, 0.47f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.75f, 0.56f), 2));
			int TargetValue = listEnemies.Count;
			bool Success = false;

			while(true) {
				if(!OnFingerAnim) {
					// The controller is enabled again on every hint restart, not only before the
					// round begins.
					SetController(true);
					ResetDottedLine();
					SetStartFinger(true);
					SetFinger(0, GetScreenPos(0.28f, 0.45f), GetScreenPos(0.28f, 0.45f));
					SetFinger(1, GetScreenPos(0.75f, 0.68f), GetScreenPos(0.75f, 0.68f));
					// The markers do not move, so AnimTime only sets the timing. Each hint runs
					// for about 1 s plus the 3 s delay, plus the staged second-finger waits, and
					// it charges over 3 s.
					PlayFingerAnim(1f, 3f, 3f);
				}

				if(Mng_Controller.CurrentSoundWaveCount <= 0) {
					bool Escape = true;
					for(int a = 0 ; a < listEnemies.Count ; a++) {
						if(listEnemies[a].gameObject.activeInHierarchy) {
							Escape = false;
							break;
						}
					}
					if(Escape) {
						Success = true;
						break;
					}
				}
				yield return new WaitForFixedUpdate();
			}
			if(Success) {
				break;
			}
		}
		SetFingerAlpha(1f);
		SetDotColor(new Color(1f, 1f, 1f, 0.7f)); // 점선 살짝 투명하게
		OnExitAnimCoroutine = true;
		ResetDottedLine();
		GO_RockPoint.SetActive(false);
		yield return new WaitForSeconds(1f);
		SetController(true);
		SaveScoreSeed();
		while(true) {
			TutoFullPopup.gameObject.SetActive(true);
			Mng_Score.instance.ResetCombo();
			listEnemies.Clear();
			GO_RockPoint.SetActive(true);
			GO_RockPoint.transform.position = GetScreenPos(0.26f, 0.68f);
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.26f, 0.36f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.26f, 0.47f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.26f, 0.56f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.56f, 0.56f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.68f, 0.47f), 2));
			listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.74f, 0.36f), 2));
			int TargetValue = listEnemies.Count;
			bool Success = false;

			while(true) {
				if(!OnFingerAnim) {
					ResetDottedLine();
					SetStartFinger(false);
					SetFinger(1, GetScreenPos(0.26f, 0.68f), GetScreenPos(0.26f, 0.68f));
					SetFinger(0, GetScreenPos(0.74f, 0.45f), GetScreenPos(0.74f, 0.45f));
					PlayFingerAnim(1f, 3f, 3f);
				}

				if(Mng_Controller.CurrentSoundWaveCount <= 0) {
					bool Escape = true;
					for(int a = 0 ; a < listEnemies.Count ; a++) {
						if(listEnemies[a].gameObject.activeInHierarchy) {
							Escape = false;
							break;
						}
					}
					if(Escape) {
						Success = true;
						break;
					}
				}
				yield return new WaitForFixedUpdate();
			}
			if(Success) {
				break;
			}
		}
		GO_RockPoint.SetActive(false);
		OnExitAnimCoroutine = true;
		ResetDottedLine();
		TutoFullPopup.gameObject.SetActive(false);
		yield return new WaitForSeconds(1f);

		#region 파워샷 더알려주기
		SetController(false);
		popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.HideBlock();
			SetBlockToObject(popupDialogue.gameObject);
			
			int DialogueIndex = 0;
			while(true) {
				switch(DialogueIndex) {
					case 0	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get("Tutorial_02_03"), -1, false);
						break;
					}
					case 1	: {
						popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get("Tutorial_02_04"), 102, true);
						break;
					}
				}
				while(true) {
					if(popupDialogue.Finished) {
						break;
					}
					yield return new WaitForFixedUpdate();
				}
				yield return new WaitForSeconds(0.1f);
				Emphasis_Block.transform.parent = null;

				DialogueIndex++;
				if(DialogueIndex >= 2) {
					break;
				}
			}
		}
		RemoveBlockFromObject();
		#endregion

		yield return new WaitForSeconds(1f);
		ClearTutorial();
	}

	/// <summary>
	/// Drives the third lesson. After a dialogue it spawns eighteen index-1 apples in rows of 6, 5,
	/// 4 and 3 and animates the power-shot gauge to full. It then waits for a device shake to fire.
	/// The sequence repeats with a three-stage fill, after which a closing line is shown and
	/// ClearTutorial runs.
	/// </summary>
	private IEnumerator Tutorial2InCoroutine() {
		SetFingerAlpha(1f);
		SetController(false);

		Popup_Dialogue popupDialogue = GetPopupDialogue();
		popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.ShowBlock();
			popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get("Tutorial_03_01"), -1, true);
			while(true) {
				if(!popupDialogue.gameObject.activeInHierarchy) {
					break;
				}
				yield return new WaitForFixedUpdate();
			}
		}
		yield return new WaitForSeconds(0.5f);

		// listEnemies here only collects the apples so they can be switched off together after the
		// shot.
		listEnemies.Clear();

		// Row 0
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.128f, 0.736f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.280f, 0.760f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.430f, 0.772f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.570f, 0.772f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.720f, 0.760f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.872f, 0.736f), 1));

		// Row 1
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.195f, 0.624f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.348f, 0.648f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.500f, 0.656f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.652f, 0.648f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.805f, 0.624f), 1));

		// Row 2
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.278f, 0.520f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.430f, 0.544f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.570f, 0.544f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.722f, 0.520f), 1));

		// Row 3
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.360f, 0.418f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.500f, 0.435f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.640f, 0.418f), 1));

		yield return new WaitForSeconds(1f);

		#region 파워샷 차징
		// The step is deltaTime × (PowerShotTime / 2) × 2, which is deltaTime × PowerShotTime, so
		// filling from 0 takes about one second. For example, with PowerShotTime 10 the delta
		// grows by 10 per second. It starts from whatever delta Mng_Controller already holds.
		float defaultZLayer = Emphasis_PowerShot.GO_Target.transform.position.z;
		Vector3 TmpPos = Emphasis_PowerShot.GO_Target.transform.position;
		TmpPos.z = 80f;
		Mng_Controller.instance.PowerShotTime = CVSATI.PowerShotTime[0];
		float PowerShotSpeed = Mng_Controller.instance.PowerShotTime / 2f;
		while(true) {
			Mng_Controller.instance.PowerShotDeltaTime += Time.deltaTime * PowerShotSpeed * 2f;
			Mng_Controller.instance.RenewPrgPowerShot();
			if(Mng_Controller.instance.PowerShotDeltaTime >= Mng_Controller.instance.PowerShotTime) {
				// Once the gauge is full, the state becomes 1 and the delta is clamped to the full
				// time, so RenewPrgPowerShot shows exactly full.
				Mng_Controller.PowerShotState = 1;
				Mng_Controller.instance.PowerShotDeltaTime = Mng_Controller.instance.PowerShotTime;
				Mng_Controller.instance.RenewPrgPowerShot();
				Mng_Controller.instance.AnimFillFullPowershot();
				yield return new WaitForSeconds(1.5f);
				// After the fill animation has had 1.5 s, the block is hidden if it is still
				// showing.
				if(Emphasis_Block.gameObject.activeInHierarchy) {
					Emphasis_Block.gameObject.SetActive(false);
				}	
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		TmpPos.z = defaultZLayer;
		Emphasis_PowerShot.GO_Target.transform.position = TmpPos;

		Emphasis_Block.transform.parent = null;
		#endregion
		
		SetController(false);
		popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.HideBlock();
			SetBlockToObject(popupDialogue.gameObject);
			Emphasis_Block.transform.parent = null;
			popupDialogue.Renew(DialogueFace.DJ1, Localization.instance.Get("Tutorial_03_02"), -1, true);
			while(true) {
				if(popupDialogue.Finished) {
					break;
				}
				yield return new WaitForFixedUpdate();
			}
		}
		RemoveBlockFromObject();
		
		#region 파워샷 흔드는 액션 스테이지 튜토리얼
		// The looping shake animation prompts the player. If FindObjectOfType finds no
		// Mng_Shaking, the loop keeps waiting, because only IsShaked can end it.
		GO_ShakeHand.state.ClearTracks();
		GO_ShakeHand.state.SetAnimation(0, "shake", true);
		GO_ShakeHand.gameObject.SetActive(true);

		Mng_Shaking managerShaker = FindObjectOfType(typeof(Mng_Shaking)) as Mng_Shaking;
		while(true) {
			if(managerShaker != null) {
				if(managerShaker.IsShaked()) {
					Mng_Controller.instance.FirePowerShot();
					break;
				}
			}
			yield return new WaitForFixedUpdate();
		}
		GO_ShakeHand.gameObject.SetActive(false);
		#endregion

		// Four seconds after the shot, every apple of this round still in the list is switched
		// off, whether or not the shot hit it.
		yield return new WaitForSeconds(4f);
		for(int a = 0 ; a < listEnemies.Count ; a++) {
			listEnemies[a].OffActive();
		}
		SetController(false);
		popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.HideBlock();
			SetBlockToObject(popupDialogue.gameObject);
			Emphasis_Block.transform.parent = null;
			popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get("Tutorial_03_03"), -1, true);
			while(true) {
				if(popupDialogue.Finished) {
					break;
				}
				yield return new WaitForFixedUpdate();
			}
		}
		RemoveBlockFromObject();
		yield return new WaitForSeconds(0.5f);

		listEnemies.Clear();

		// Row 0
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.128f, 0.736f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.280f, 0.760f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.430f, 0.772f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.570f, 0.772f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.720f, 0.760f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.872f, 0.736f), 1));

		// Row 1
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.195f, 0.624f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.348f, 0.648f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.500f, 0.656f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.652f, 0.648f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.805f, 0.624f), 1));

		// Row 2
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.278f, 0.520f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.430f, 0.544f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.570f, 0.544f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.722f, 0.520f), 1));

		// Row 3
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.360f, 0.418f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.500f, 0.435f), 1));
		listEnemies.Add(SpawnApple(SpawnType.Normal, GetScreenPos(0.640f, 0.418f), 1));

		yield return new WaitForSeconds(1f);

		#region 파워샷 차지 후 돌리기
		defaultZLayer = Emphasis_PowerShot.GO_Target.transform.position.z;
		TmpPos = Emphasis_PowerShot.GO_Target.transform.position;
		TmpPos.z = 80f;
		Mng_Controller.instance.PowerShotTime = CVSATI.PowerShotTime[0];
		// Here the step is deltaTime × PowerShotTime × 2, so each fill takes about half a second.
		// Every fill adds one to PowerShotState. Below 3 the gauge restarts from 0, and at 3 it
		// stays full. Starting from state 0, that means three fills over about 1.5 s.
		PowerShotSpeed = Mng_Controller.instance.PowerShotTime;
		while(true) {
			Mng_Controller.instance.PowerShotDeltaTime += Time.deltaTime * PowerShotSpeed * 2f;
			Mng_Controller.instance.RenewPrgPowerShot();
			if(Mng_Controller.instance.PowerShotDeltaTime >= Mng_Controller.instance.PowerShotTime) {
				Mng_Controller.PowerShotState++;
				if(Mng_Controller.PowerShotState < 3) {
					Mng_Controller.instance.PowerShotDeltaTime = 0f;
				}
				else {
					Mng_Controller.instance.PowerShotDeltaTime = Mng_Controller.instance.PowerShotTime;
				}
				Mng_Controller.instance.RenewPrgPowerShot();
				Mng_Controller.instance.RenewColorPrgPowerShot();
				Mng_Controller.instance.AnimFillFullPowershot();

				if(Mng_Controller.PowerShotState >= 3) {
					yield return new WaitForSeconds(1.5f);
					if(Emphasis_Block.gameObject.activeInHierarchy) {
						Emphasis_Block.gameObject.SetActive(false);
					}
					break;
				}
			}
			yield return new WaitForFixedUpdate();
		}
		TmpPos.z = defaultZLayer;

		Emphasis_Block.transform.parent = null;
		#endregion
		
		#region 파워샷 흔드는 액션 스테이지 튜토리얼
		GO_ShakeHand.state.ClearTracks();
		GO_ShakeHand.state.SetAnimation(0, "shake", true);
		GO_ShakeHand.gameObject.SetActive(true);

		managerShaker = FindObjectOfType(typeof(Mng_Shaking)) as Mng_Shaking;
		while(true) {
			if(managerShaker != null) {
				if(managerShaker.IsShaked()) {
					Mng_Controller.instance.FirePowerShot();
					break;
				}
			}
			yield return new WaitForFixedUpdate();
		}
		GO_ShakeHand.gameObject.SetActive(false);
		#endregion

		yield return new WaitForSeconds(4f);
		for(int a = 0 ; a < listEnemies.Count ; a++) {
			listEnemies[a].OffActive();
		}
		SetController(false);

		#region 튜토리얼 마무리 대화
		popupDialogue = GetPopupDialogue();
		if(popupDialogue != null) {
			popupDialogue.HideBlock();
			SetBlockToObject(popupDialogue.gameObject);
			Emphasis_Block.transform.parent = null;
			popupDialogue.Renew(DialogueFace.DJ2, Localization.instance.Get("Tutorial_03_04"), -1, true);
			while(true) {
				if(popupDialogue.Finished) {
					break;
				}
				yield return new WaitForFixedUpdate();
			}
		}
		RemoveBlockFromObject();
		#endregion

		yield return new WaitForSeconds(1f);
		ClearTutorial();
	}

	/// <summary>
	/// Takes an inactive pooled apple of the requested prefab index and places it. It sets the
	/// tutorial index and the matching enemy type, then initializes it with the given level. The
	/// null check guards the rest.
	/// </summary>
	private Enemies_AppleTutorial SpawnApple(SpawnType spawnType, Vector3 TmpSpawnPos, int AppleTutorialIndex = 0, int Level = 0) {
		Enemies_AppleTutorial enemy = GetPooledEnemy(AppleTutorialIndex);
		if(enemy != null) {
			enemy.transform.position = TmpSpawnPos;

			enemy.AppleTutorialIndex = AppleTutorialIndex;
			switch(AppleTutorialIndex) {
				case 0:
					enemy.enemyType = EnemiesType.TutorialApple0;
					break;
				case 1:
					enemy.enemyType = EnemiesType.TutorialApple1;
					break;
				case 2:
					enemy.enemyType = EnemiesType.TutorialApple2;
					break;
			}
			// An index-2 apple is forced to Level 1 only when the saved ClearRound is 2 and
			// ClearEpisode is 0. In every other case the caller's level stands.
			if(AppleTutorialIndex == 2 && GameData.userinfo.ClearRound.Get() == 2 && GameData.userinfo.ClearEpisode.Get() == 0) {
				Level = 1;
			}
			enemy.Init(spawnType, Level, TmpSpawnPos, -1);
			enemy.BeIgnoreScoreGold(false, true);
		}
		return enemy;
	}

	/// <summary>
	/// Returns the first inactive pooled object whose name equals the index as text. For example,
	/// index 2 matches an object named "2". Without a match, it instantiates the prefab far
	/// off-screen at y 5000, names it, switches it off and adds it to the pool.
	/// </summary>
	private Enemies_AppleTutorial GetPooledEnemy(int AppleTutorialIndex) {
		for(int a = 0 ; a < listPooledEnemy.Count ; a++) {
			if(listPooledEnemy[a].gameObject.activeInHierarchy == false) {
				if(AppleTutorialIndex.ToString() == listPooledEnemy[a].gameObject.name) {
					return listPooledEnemy[a];
				}
			}
		}

		// 없으면 새로 추가합니다!
		Enemies_AppleTutorial NewObj = (Enemies_AppleTutorial)Instantiate(Pf_AppleTutorial[AppleTutorialIndex], new Vector3(0f, 5000f, 0f), Quaternion.identity);
		NewObj.name = AppleTutorialIndex.ToString();
		NewObj.OffActive();
		listPooledEnemy.Add(NewObj);
		return NewObj;
	}

	private void SetController(bool IsEnable) {
		Mng_Controller.instance.SetActive(IsEnable);
	}

	/// <summary>
	/// Sets the alpha of both finger skeletons, whether or not they are active.
	/// </summary>
	private void SetFingerAlpha(float TmpAlpha) {
		animFingerLeft.skeleton.A = TmpAlpha;
		animFingerRight.skeleton.A = TmpAlpha;
	}

	/// <summary>
	/// Indexes PS_DottedLine up to MaxCountOfDots, so CreateDottedLine must have run first.
	/// </summary>
	private void SetDotColor(Color TmpColor) {
		for(int a = 0 ; a < MaxCountOfDots ; a++) {
			PS_DottedLine[a].Color = TmpColor;
		}
		PS_TouchFirstIn.Color = TmpColor;
		PS_TouchFirstOut.Color = TmpColor;
		PS_TouchSecondIn.Color = TmpColor;
		PS_TouchSecondOut.Color = TmpColor;
	}
    
	/// <summary>
	/// Stops the tutorial music if it was created, then reports the game as finished through
	/// GameManager when one exists.
	/// </summary>
	private void ClearTutorial() {
		if(AS_BGM != null) {
			AS_BGM.Stop();
		}
		if(GameManager.instance != null) {
			GameManager.instance.FinishGame(true);
		}
	}

	#region Finger
	// 점선 가이드
	private void CreateDottedLine() {
		// Takes the dot count and spacing from Mng_Controller, so the guide matches the
		// controller's own dotted line.
		HidePosDots = new Vector3(0f, 10000f, 0f);
		MaxCountOfDots = Mng_Controller.instance.MaxCountOfDots;
		IntervalOfDottedLine = Mng_Controller.instance.IntervalOfDottedLine;

		Path_Iterator = Path.Spline.GetIterator();
		Path_Iterator.SetTransform(Path.transform);

		PackedSprite TmpPack = Resources.Load("Prefabs/FAGuidlineDot", typeof(PackedSprite)) as PackedSprite;
		PS_DottedLine = new PackedSprite[MaxCountOfDots];

		// Each dot gets a starting scale of (1 − 0.975 / N × a + 0.025) × ScreenRate. With N = 40,
		// dot 0 gets 1.025 and dot 39 gets 0.074375. DrawDottedLine later overwrites the scale of
		// every visible dot with TouchFingerScale.
		float DifValue = 0.975f / MaxCountOfDots;
		for(int a = 0 ; a < MaxCountOfDots ; a++) {
			PS_DottedLine[a] = (PackedSprite)Instantiate(TmpPack, HidePosDots, Quaternion.identity);
			PS_DottedLine[a].transform.parent = DottedLineParent.transform;
			PS_DottedLine[a].transform.localScale = Vector3.one * (1f - DifValue * a + 0.025f) * Mng_Resolution.ScreenRate;
			PS_DottedLine[a].transform.position = HidePosDots;
			PS_DottedLine[a].gameObject.SetActive(false);
		}
		// The distance from SATIController to the screen centre, plus the screen diagonal in
		// pixels.
		MaxLength = Vector3.Distance(SATIController.instance.transform.position, new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, SATIController.instance.transform.position.z)) + Mathf.Sqrt(Mathf.Pow(Screen.width, 2f) + Mathf.Pow(Screen.height, 2f));
		ResetDottedLine();
	}

	/// <summary>
	/// Sets FingerCount to 0, hides and parks every dot, rewinds the four touch markers to
	/// animation 0 and hides them. Hiding PS_TouchSecondIn here means the next redraw uses the
	/// one-finger shape.
	/// </summary>
	private void ResetDottedLine() {
		FingerCount = 0;
		DottedLineParent.SetActive(false);
		if(PS_DottedLine != null) {
			for(int a = 0 ; a < PS_DottedLine.Length ; a++) {
				PS_DottedLine[a].transform.position = HidePosDots;
				PS_DottedLine[a].gameObject.SetActive(false);
			}
		}
		PS_TouchFirstIn.PlayAnim(0);
		PS_TouchFirstOut.PlayAnim(0);
		PS_TouchSecondIn.PlayAnim(0);
		PS_TouchSecondOut.PlayAnim(0);
		PS_TouchFirstIn.gameObject.SetActive(false);
		PS_TouchFirstOut.gameObject.SetActive(false);
		PS_TouchSecondIn.gameObject.SetActive(false);
		PS_TouchSecondOut.gameObject.SetActive(false);
	}

	private void SetStartFinger(bool TmpIsFirstFingerLeft) {
		IsFirstFingerLeft = TmpIsFirstFingerLeft;
	}

	/// <summary>
	/// The positional variant. Any index other than 0 or 1 changes nothing except clearing
	/// OnFollow.
	/// </summary>
	private void SetFinger(int FingerIndex, Vector3 StartingPos, Vector3 EndingPos) {
		switch(FingerIndex) {
			case 0	: {
				FirstFinger_StartingPos = StartingPos;
				FirstFinger_EndingPos = EndingPos;
				if(FingerCount < 2) {
					FingerCount = 1;
				}
				break;
			}
			case 1	: {
				SecondFinger_StartingPos = StartingPos;
				SecondFinger_EndingPos = EndingPos;
				FingerCount = 2;
				break;
			}
		}
		OnFollow = false;
	}
		
	/// <summary>
	/// The follow variant stores target transforms, which the follow coroutine tracks every step.
	/// The rules for FingerCount match the positional variant.
	/// </summary>
	private void SetFinger(int FingerIndex, Transform Tf_Target) {
		switch(FingerIndex) {
			case 0	: {
				Tf_TargetFirst = Tf_Target;
				if(FingerCount < 2) {
					FingerCount = 1;
				}
				break;
			}
			case 1	: {
				Tf_TargetSecond = Tf_Target;
				FingerCount = 2;
				break;
			}
		}
		OnFollow = true;
	}

	/// <summary>
	/// Does nothing while a hint is running, which is why the practice loops can call it on every
	/// step. It resets TouchTime, the charge stage and the exit flag, then starts the follow
	/// coroutine or the positional one depending on OnFollow.
	/// </summary>
	private void PlayFingerAnim(float AnimTime, float DelayTime, float TmpFullPowerTime) {
		if(OnFingerAnim) {
			return;
		}
		OnFingerAnim = true;
		OnExitAnimCoroutine = false;
		LastFullPowerState = 0;

		TouchTime = 0f;
		FullPowerTime = TmpFullPowerTime;
		if(!OnFollow) {
			StartCoroutine(PlayFingerAnimInCoroutine(AnimTime, DelayTime));
		}
		else {
			StartCoroutine(PlayFingerAnimInCoroutine());
		}
	}

	/// <summary>
	/// Together these form a start and stop handshake. A stage raises OnExitAnimCoroutine to cut a
	/// hint short. The running coroutine cleans up and clears both flags one second later, so a new
	/// hint can start only after that second.
	/// </summary>
	private bool OnFingerAnim;
	private bool OnExitAnimCoroutine;
	/// <summary>
	/// The positional hint. It shows the first finger idle for up to 1 s, then switches to hold or
	/// touch and shows the first marker. The markers then move toward their end points over
	/// AnimTime, and the hint lasts until AnimTime plus DelayTime has passed. With two fingers, the
	/// second finger appears in stages of about one second each, and the deadlines are pushed back
	/// to make room. Cleanup idles both fingers for up to 1 s.
	/// </summary>
	private IEnumerator PlayFingerAnimInCoroutine(float AnimTime, float DelayTime) {
		SetRightFingerPos(SecondFinger_StartingPos);
		SetLeftFingerPos(FirstFinger_StartingPos);
		animFingerLeft.state.ClearTracks();
		if(IsFirstFingerLeft) {
			animFingerLeft.state.SetAnimation(0, "thumb_L_idle", false);
		}
		else {
			animFingerLeft.state.SetAnimation(0, "thumb_R_idle", false);
		}
		animFingerLeft.gameObject.SetActive(true);

		// This wait lasts up to one second but ends early once the exit flag is raised. The same
		// pattern recurs below.
		float ExitTimeOfLoop = Time.time + 1f;
		while(true) {
			if(Time.time > ExitTimeOfLoop) {
				break;
			}
			if(OnExitAnimCoroutine) {
				break;
			}
			yield return new WaitForFixedUpdate();
		}

		if(!OnExitAnimCoroutine) {
			animFingerLeft.state.ClearTracks();
			if(FullPowerTime > 0f) {
				if(IsFirstFingerLeft) {
					animFingerLeft.state.SetAnimation(0, "thumb_L_hold", true);
				}
				else {
					animFingerLeft.state.SetAnimation(0, "thumb_R_hold", true);
				}
			}
			else {
				if(IsFirstFingerLeft) {
					animFingerLeft.state.SetAnimation(0, "thumb_L_touch", true);
				}
				else {
					animFingerLeft.state.SetAnimation(0, "thumb_R_touch", true);
				}
			}
			PS_TouchFirstIn.transform.position = FirstFinger_StartingPos;
			PS_TouchFirstOut.transform.position = FirstFinger_StartingPos;
			PS_TouchFirstIn.gameObject.SetActive(true);
			PS_TouchFirstOut.gameObject.SetActive(true);
			
			// Speed is distance divided by AnimTime. With start equal to end, as in every call
			// here, the distance is 0, the direction is the zero vector, and the markers stay in
			// place.
			float MovingSpeed_First = Vector3.Distance(FirstFinger_StartingPos, FirstFinger_EndingPos) / AnimTime;
			float MovingSpeed_Second = Vector3.Distance(SecondFinger_StartingPos, SecondFinger_EndingPos) / AnimTime;
			Vector3 MovingDirection_First = (FirstFinger_EndingPos - FirstFinger_StartingPos).normalized;
			Vector3 MovingDirection_Second = (SecondFinger_EndingPos - SecondFinger_StartingPos).normalized;

			float MovingEndTime = Time.time + AnimTime;
			float AnimEndTime = Time.time + AnimTime + DelayTime;

			// The dots are drawn once and the parent is shown one fixed step later, so they never
			// appear at their parked positions. From then on FixedUpdate keeps them updated.
			DrawDottedLine();
			yield return new WaitForFixedUpdate();
			DottedLineParent.SetActive(true);
			while(true) {
				if(Time.time <= MovingEndTime) {
					if(FingerCount == 2) {
						// After ResetDottedLine the second marker starts inactive, so this staging
						// block runs once. It leaves the marker active, and later steps take the
						// translate branch.
						if(PS_TouchSecondIn.gameObject.activeInHierarchy) {
							PS_TouchSecondIn.transform.Translate(MovingDirection_Second * MovingSpeed_Second * Time.deltaTime, Space.World);
							PS_TouchSecondOut.transform.position = PS_TouchSecondIn.transform.position;
						}
						else {
							ExitTimeOfLoop = Time.time + 1f;
							while(true) {
								if(Time.time > ExitTimeOfLoop) {
									break;
								}
								if(OnExitAnimCoroutine) {
									break;
								}
								yield return new WaitForFixedUpdate();
								TouchTime += Time.deltaTime;
							}

							if(!OnExitAnimCoroutine) {
								// Each staged wait pushes both deadlines back by a second, so the
								// movement and delay windows still run their full length
								// afterwards.
								MovingEndTime += 1f;
								AnimEndTime += 1f;

								animFingerRight.gameObject.SetActive(true);
								animFingerRight.state.ClearTracks();
								if(IsFirstFingerLeft) {
									animFingerRight.state.SetAnimation(0, "thumb_R_idle", false);
								}
								else {
									animFingerRight.state.SetAnimation(0, "thumb_L_idle", false);
								}

								ExitTimeOfLoop = Time.time + 1f;
								while(true) {
									if(Time.time > ExitTimeOfLoop) {
										break;
									}
									if(OnExitAnimCoroutine) {
										break;
									}
									yield return new WaitForFixedUpdate();
									TouchTime += Time.deltaTime;
								}
								
								if(!OnExitAnimCoroutine) {
									MovingEndTime += 1f;
									AnimEndTime += 1f;

									animFingerRight.state.ClearTracks();
									if(FullPowerTime > 0f) {
										if(IsFirstFingerLeft) {
											animFingerRight.state.SetAnimation(0, "thumb_R_hold", true);
										}
										else {
											animFingerRight.state.SetAnimation(0, "thumb_L_hold", true);
										}
									}
									else {
										if(IsFirstFingerLeft) {
											animFingerRight.state.SetAnimation(0, "thumb_R_touch", true);
										}
										else {
											animFingerRight.state.SetAnimation(0, "thumb_L_touch", true);
										}
									}
									PS_TouchSecondIn.transform.position = SecondFinger_StartingPos;
									PS_TouchSecondIn.gameObject.SetActive(true);
									PS_TouchSecondOut.transform.position = SecondFinger_StartingPos;
									PS_TouchSecondOut.gameObject.SetActive(true);
								}

								DrawDottedLine();
								yield return new WaitForFixedUpdate();
								DottedLineParent.SetActive(true);
								
								ExitTimeOfLoop = Time.time + 1f;
								while(true) {
									if(Time.time > ExitTimeOfLoop) {
										break;
									}
									if(OnExitAnimCoroutine) {
										break;
									}
									yield return new WaitForFixedUpdate();
									TouchTime += Time.deltaTime;
								}
								MovingEndTime += 1f;
								AnimEndTime += 1f;
							}
						}
					}
					PS_TouchFirstIn.transform.Translate(MovingDirection_First * MovingSpeed_First * Time.deltaTime, Space.World);	
					PS_TouchFirstOut.transform.position = PS_TouchFirstIn.transform.position;
				}

				if(Time.time > AnimEndTime || OnExitAnimCoroutine) {
					break;
				}

				yield return new WaitForFixedUpdate();
				TouchTime += Time.deltaTime;
			}
		}

		// Runs both when the hint times out and when it is cut short. Only the timed-out path
		// returns the fingers to idle and lingers for up to a second.
		ResetDottedLine();
		if(!OnExitAnimCoroutine) {
			if(animFingerLeft.gameObject.activeInHierarchy) {
				animFingerLeft.state.ClearTracks();
				if(IsFirstFingerLeft) {
					animFingerLeft.state.SetAnimation(0, "thumb_L_idle", false);
				}
				else {
					animFingerLeft.state.SetAnimation(0, "thumb_R_idle", false);
				}
			}
			if(animFingerRight.gameObject.activeInHierarchy) {
				animFingerRight.state.ClearTracks();
				if(IsFirstFingerLeft) {
					animFingerRight.state.SetAnimation(0, "thumb_R_idle", false);
				}
				else {
					animFingerRight.state.SetAnimation(0, "thumb_L_idle", false);
				}
			}
			ExitTimeOfLoop = Time.time + 1f;
			while(true) {
				if(Time.time > ExitTimeOfLoop) {
					break;
				}
				if(OnExitAnimCoroutine) {
					break;
				}
				yield return new WaitForFixedUpdate();
			}
		}
		animFingerLeft.gameObject.SetActive(false);
		animFingerRight.gameObject.SetActive(false);
		yield return new WaitForSeconds(1f);
		OnFingerAnim = false;
		OnExitAnimCoroutine = false;
	}

	/// <summary>
	/// The follow hint. It pins the first marker and the left finger to Tf_TargetFirst at once.
	/// With two fingers, the right finger's animation and the second marker's position are
	/// prepared, but both are only revealed after one second. The loop ends when the exit flag is
	/// raised, or when any tracked target becomes null or inactive, for example when that enemy is
	/// destroyed.
	/// </summary>
	private IEnumerator PlayFingerAnimInCoroutine() {
		animFingerLeft.state.ClearTracks();
		if(FullPowerTime > 0f) {
			if(IsFirstFingerLeft) {
				animFingerLeft.state.SetAnimation(0, "thumb_L_hold", true);
			}
			else {
				animFingerLeft.state.SetAnimation(0, "thumb_R_hold", true);
			}
		}
		else {
			if(IsFirstFingerLeft) {
				animFingerLeft.state.SetAnimation(0, "thumb_L_touch", true);
			}
			else {
				animFingerLeft.state.SetAnimation(0, "thumb_R_touch", true);
			}
		}
		animFingerLeft.gameObject.SetActive(true);

		// Tf_TargetFirst is read here without a null check, so SetFinger(0, transform) must have
		// been called before PlayFingerAnim.
		PS_TouchFirstIn.transform.position = Tf_TargetFirst.position;
		PS_TouchFirstIn.gameObject.SetActive(true);
		PS_TouchFirstOut.transform.position = Tf_TargetFirst.position;
		PS_TouchFirstOut.gameObject.SetActive(true);

		if(FingerCount == 2) {
			animFingerRight.state.ClearTracks();
			if(FullPowerTime > 0f) {
				if(IsFirstFingerLeft) {
					animFingerRight.state.SetAnimation(0, "thumb_R_hold", true);
				}
				else {
					animFingerRight.state.SetAnimation(0, "thumb_L_hold", true);
				}
			}
			else {
				if(IsFirstFingerLeft) {
					animFingerRight.state.SetAnimation(0, "thumb_R_touch", true);
				}
				else {
					animFingerRight.state.SetAnimation(0, "thumb_L_touch", true);
				}
			}
			PS_TouchSecondIn.transform.position = Tf_TargetSecond.position;
			PS_TouchSecondOut.transform.position = Tf_TargetSecond.position;
		}

		DrawDottedLine();
		yield return new WaitForFixedUpdate();
		DottedLineParent.SetActive(true);
		float TmpTime = 0f;
		while(true) {
			TouchTime += Time.deltaTime;
			TmpTime += Time.deltaTime;
			if(FingerCount == 2) {
				if(Tf_TargetFirst != null && Tf_TargetFirst.gameObject.activeInHierarchy
					&& Tf_TargetSecond != null && Tf_TargetSecond.gameObject.activeInHierarchy) {
					PS_TouchFirstIn.transform.position = Tf_TargetFirst.position;
					PS_TouchFirstOut.transform.position = Tf_TargetFirst.position;
					if(!PS_TouchFirstIn.gameObject.activeInHierarchy) {
						PS_TouchFirstIn.gameObject.SetActive(true);
						PS_TouchFirstOut.gameObject.SetActive(true);
					}
					SetLeftFingerPos(Tf_TargetFirst.position);

					PS_TouchSecondIn.transform.position = Tf_TargetSecond.position;
					PS_TouchSecondOut.transform.position = Tf_TargetSecond.position;
					if(PS_TouchSecondIn.gameObject.activeInHierarchy) {
						PS_TouchSecondIn.gameObject.SetActive(true);
						PS_TouchSecondOut.gameObject.SetActive(true);
					}
					SetRightFingerPos(Tf_TargetSecond.position);

					// 1초 지나서 손가락 드완다
					if(!animFingerRight.gameObject.activeInHierarchy && TmpTime > 1f) {
						// Activating PS_TouchSecondIn switches DrawDottedLine from the one-finger
						// shape to the path that runs through both markers.
						animFingerRight.gameObject.SetActive(true);
						PS_TouchSecondIn.gameObject.SetActive(true);
						PS_TouchSecondOut.gameObject.SetActive(true);
					}
				}
				else {
					break;
				}
			}
			else {
				if(Tf_TargetFirst != null && Tf_TargetFirst.gameObject.activeInHierarchy) {
					PS_TouchFirstIn.transform.position = Tf_TargetFirst.position;
					PS_TouchFirstOut.transform.position = Tf_TargetFirst.position;
					if(!PS_TouchFirstIn.gameObject.activeInHierarchy) {
						PS_TouchFirstIn.gameObject.SetActive(true);
						PS_TouchFirstOut.gameObject.SetActive(true);
					}
					SetLeftFingerPos(Tf_TargetFirst.position);
				}
				else {
					break;
				}
			}

			if(OnExitAnimCoroutine) {
				break;
			}
			yield return new WaitForFixedUpdate();
		}

		ResetDottedLine();
		animFingerLeft.gameObject.SetActive(false);
		animFingerRight.gameObject.SetActive(false);
		yield return new WaitForSeconds(1f);
		OnFingerAnim = false;
		OnExitAnimCoroutine = false;
	}
	#endregion

	/// <summary>
	/// Starts the emphasis as a separate coroutine, so the calling stage can start several at once.
	/// </summary>
	private void StartEmphasisObject(EmphasisObject TmpEmphasisObject, float PingPongRate, float PingPongTime) {
		StartCoroutine(StartEmphasisObjectObjectInCoroutine(TmpEmphasisObject, PingPongRate, PingPongTime));
	}

	/// <summary>
	/// Moves the target and all its children to layer 31, parents the block to it, pushes it to z
	/// 80, and shows its explanation. While waiting, it pulses the target's scale. Scale, z
	/// position and layer are restored afterwards. Restoring puts every child on the target's
	/// original layer, not on each child's own former layer.
	/// </summary>
	private IEnumerator StartEmphasisObjectObjectInCoroutine(EmphasisObject TmpEmphasisObject, float PingPongRate, float PingPongTime) {
		int defaultLayer = TmpEmphasisObject.GO_Target.layer;
		float defaultZLayer = TmpEmphasisObject.GO_Target.transform.position.z;
		Vector3 defaultScale = TmpEmphasisObject.GO_Target.transform.localScale;
		Transform[] TmpGOs = TmpEmphasisObject.GO_Target.GetComponentsInChildren<Transform>();
		for(int a = 0 ; a < TmpGOs.Length ; a++) {
			TmpGOs[a].gameObject.layer = 31;
		}

		SetBlockToObject(TmpEmphasisObject.GO_Target);
		Vector3 TmpPos = TmpEmphasisObject.GO_Target.transform.position;
		TmpPos.z = 80f;
		TmpEmphasisObject.GO_Target.transform.position = TmpPos;
		TmpEmphasisObject.ShowExplanation();
		float deltaTime = 0f;
		while(true) {
			if(PingPongTime > 0f && PingPongRate > 0f) {
				// PingPong rises with slope 1 up to PingPongRate. With rate 0.1 and time 2, the
				// added scale climbs from 0 to 0.1 over 0.2 s of Time.time and falls back over the
				// next 0.2 s. The target therefore breathes between 1.0 and 1.1 times its size.
				float PingPongSizeRate = Mathf.PingPong(Time.time / PingPongTime, PingPongRate);
				TmpEmphasisObject.GO_Target.transform.localScale = defaultScale * (1f + PingPongSizeRate);
			}	

			deltaTime += Time.deltaTime;
			// The emphasis lasts at least one second. After that, it ends as soon as the block is
			// inactive or any touch is down.
			if(deltaTime >= 1f) {
				if(!Emphasis_Block.gameObject.activeInHierarchy) {
					break;
				}
				if(Input.touchCount > 0) {
					break;
				}
			}
			yield return new WaitForFixedUpdate();
		}
		// TmpPos was captured at the start, so restoring it also resets x and y to their starting
		// values, not only z.
		TmpPos.z = defaultZLayer;
		TmpEmphasisObject.GO_Target.transform.position = TmpPos;
		RemoveBlockFromObject();
		if(PingPongTime > 0f && PingPongRate > 0f) {
			TmpEmphasisObject.GO_Target.transform.localScale = defaultScale;
		}
		for(int a = 0 ; a < TmpGOs.Length ; a++) {
			TmpGOs[a].gameObject.layer = defaultLayer;
		}
		TmpEmphasisObject.HideExplanation();
	}
	
	/// <summary>
	/// Activates the block and attaches it to the given object at local offset (0, 0, 1). It keeps
	/// following that object until it is detached.
	/// </summary>
	private void SetBlockToObject(GameObject TmpGO) {
		Emphasis_Block.gameObject.SetActive(true);
		Emphasis_Block.transform.parent = TmpGO.transform;
		Emphasis_Block.transform.localPosition = new Vector3(0f, 0f, 1f);
	}

	private void RemoveBlockFromObject() {
		Emphasis_Block.transform.parent = null;
		Emphasis_Block.gameObject.SetActive(false);
	}

	/// <summary>
	/// Redraws only while a hint is running, is not being stopped, and its dots are visible. This
	/// keeps the guide attached to the moving sound ball and targets.
	/// </summary>
	private void FixedUpdate() {
		if(OnFingerAnim && !OnExitAnimCoroutine && DottedLineParent.activeInHierarchy) {
			DrawDottedLine();
		}
	}

	/// <summary>
	/// Rebuilds the spline. Point 0 is the sound ball. With one marker, point 2 is the first marker
	/// and point 1 their midpoint. With two markers, point 1 is the first marker and point 2 the
	/// second. It updates the charge stage from TouchRate, restyles the markers, and lays the dots
	/// along the spline with steadily shrinking gaps. On the OnBot path it also turns the SATI
	/// skeleton and shakes the sound ball.
	/// </summary>
	private void DrawDottedLine() {
		if(PS_DottedLine == null) {
			return ;
		}
		Path.Spline.m_points[0].m_point = SATIController.instance.skeletonSATI.GetSoundBallPos();
		Path.Spline.m_points[0].m_point.z = 0f;
		if(!PS_TouchSecondIn.gameObject.activeInHierarchy) {
			Path.Spline.m_points[2].m_point = PS_TouchFirstIn.transform.position;
			Path.Spline.m_points[2].m_point.z = 0f;
			// Each finger skeleton is moved to its spline point minus one unit on z, which places
			// it one unit nearer on the z axis.
			SetLeftFingerPos(Path.Spline.m_points[2].m_point - Vector3.forward);
			Path.Spline.m_points[1].m_point = (Path.Spline.m_points[0].m_point + Path.Spline.m_points[2].m_point) * 0.5f;
		}
		else {
			Path.Spline.m_points[2].m_point = PS_TouchSecondIn.transform.position;
			Path.Spline.m_points[2].m_point.z = 0f;
			SetRightFingerPos(Path.Spline.m_points[2].m_point - Vector3.forward);

			Path.Spline.m_points[1].m_point = PS_TouchFirstIn.transform.position;
			Path.Spline.m_points[1].m_point.z = 0f;
			SetLeftFingerPos(Path.Spline.m_points[1].m_point - Vector3.forward);
		}
		Path.Spline.Build();

		float Interval;
		float CurrentPos = 0f;
		float ReducedIntervalOfDottedLine = IntervalOfDottedLine / MaxCountOfDots;
		Path_Iterator.SetOffset(0f);
		float ColorRate = 1f;

		if(FullPowerTime > 0f) {
			TouchRate = TouchTime / FullPowerTime;
		}
		if(TouchRate > 1f) {
			TouchRate = 1f;
		}
		int PackedIndex = 0;
		Vector3 TouchFingerScale = Vector3.one * (0.3f + Mathf.PingPong(Time.time * 20f, 1f) * 0.4f);
		float ShakeRate = 2f;
		if(FullPowerTime > 0f) {
			float TmpPowerShotFactor = 1f;
			// TmpLastRate is the stage-1 threshold. For example, with a second-power time of 1 and
			// a full-power time of 2, a TouchRate of 0.5 gives stage 1 and a TouchRate of 1 gives
			// stage 2. Stage 2 needs stage 1 first, and neither can pass MaxLevelFullPower.
			float TmpLastRate = Mng_Controller.instance.GetSecondPowerTime() / Mng_Controller.instance.GetFullPowerTime();
			if(LastFullPowerState < Mng_Controller.instance.MaxLevelFullPower) {
				if(TouchRate >= TmpPowerShotFactor) {
					if(LastFullPowerState == 1) {
						LastFullPowerState = 2;
						if(GameManager.instance.OnBot.Get() > 0) {
							Mng_Audios.instance.OneShotAudio("Sounds/40_Play/WaveSound/PowerUp1");
						}
					}
				}
				else if(TouchRate >= TmpLastRate && LastFullPowerState == 0) {
					LastFullPowerState = 1;
					if(GameManager.instance.OnBot.Get() > 0) {
						Mng_Audios.instance.OneShotAudio("Sounds/40_Play/WaveSound/PowerUp0");
					}
				}
			}

			ColorRate = 1f;
			// The stage picks the dot animation, the pulse size and the shake strength. Stage 0
			// pulses the dots between 0.3 and 0.7, stage 1 between 0.5 and 0.9, and stage 2 holds
			// them at 1. ShakeRate rises 2, 4, 6.
			if(LastFullPowerState == 0) {
				PackedIndex = 0;
				TouchFingerScale = Vector3.one * (0.3f + Mathf.PingPong(Time.time * 20f, 1f) * 0.4f);
				ShakeRate = 2f;
			}
			else if(LastFullPowerState == 1) {
				PackedIndex = 1;
				TouchFingerScale = Vector3.one * (0.5f + Mathf.PingPong(Time.time * 20f, 1f) * 0.4f);
				ShakeRate = 4f;
			}
			else {
				PackedIndex = 2;
				TouchFingerScale = Vector3.one;
				ShakeRate = 6f;
			}
		}
		TouchFingerScale *= Mng_Resolution.ScreenRate;
		ShakeRate *= Mng_Resolution.ScreenRate;
		float TmpStartPingpong = Mathf.PingPong(Time.time * 2f, 0.2f);
		// ColorRate is always 1 here, so the start markers pulse between 0.8 and 1.0 times their
		// size.
		PS_TouchFirstIn.transform.localScale = Vector3.one * (0.8f + TmpStartPingpong) * ColorRate;
		PS_TouchSecondIn.transform.localScale = PS_TouchFirstIn.transform.localScale;
		PS_TouchFirstIn.PlayAnim(LastFullPowerState);
		PS_TouchFirstOut.PlayAnim(LastFullPowerState);
		PS_TouchSecondIn.PlayAnim(LastFullPowerState);
		PS_TouchSecondOut.PlayAnim(LastFullPowerState);	
		for(int a = 0 ; a < MaxCountOfDots ; a++) {
			// The gap before dot a is (I − I / N × a) × ScreenRate. With I 40, N 10 and ScreenRate
			// 1, the gaps are 40, 36, 32, and so on, so the dots sit at 40, 76, 108 along the
			// curve. Dots that would fall past the spline's length are hidden and parked.
			Interval = (IntervalOfDottedLine - ReducedIntervalOfDottedLine * a) * Mng_Resolution.ScreenRate;
			CurrentPos += Interval;
			Path_Iterator.Iterate(Interval);
			if(CurrentPos < Path.Spline.Length) {
				if(!PS_DottedLine[a].transform.gameObject.activeInHierarchy) {
					PS_DottedLine[a].transform.gameObject.SetActive(true);
				}
				PS_DottedLine[a].PlayAnim(PackedIndex);
				PS_DottedLine[a].transform.position = Path_Iterator.GetPosition();
				PS_DottedLine[a].transform.localScale = TouchFingerScale;
			}
			else {
				PS_DottedLine[a].transform.position = HidePosDots;
				PS_DottedLine[a].transform.gameObject.SetActive(false);
			}
		}

		// 위치 조정
		if(GameManager.instance.OnBot.Get() > 0) {
			// 봇일 떄에만 적용
			if(Path.Spline.m_points[1].m_point.x < 0f) {
				// Screen positions here are centred on 0, so a middle point with negative x lies
				// on the left half. The skeleton is then turned 180 degrees about y.
				SATIController.instance.skeletonSATI.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			}
			else {
				SATIController.instance.skeletonSATI.transform.localEulerAngles = Vector3.zero;
			}
			Mng_Controller.instance.ShakeSoundBall(Path.Spline.m_points[0].m_point, true, TouchRate, ShakeRate);
		}
	}

	/// <summary>
	/// Maps a marker height to a finger height: y' = (y + H/2) / 2 − 0.55 H. With H = 1000, a
	/// marker at y 200 gives 350 − 550 = −200, and one at y 500 gives −50. The finger is drawn
	/// below the marker, using half the vertical range.
	/// </summary>
	private void SetLeftFingerPos(Vector3 TmpPos) {
		TmpPos.y += Screen.height * 0.5f;
		TmpPos.y *= 0.5f;
		TmpPos.y -= Screen.height * 0.55f;
		animFingerLeft.transform.position = TmpPos;
	}
	
	/// <summary>
	/// Applies the same vertical mapping as SetLeftFingerPos, but to the right finger.
	/// </summary>
	private void SetRightFingerPos(Vector3 TmpPos) {
		TmpPos.y += Screen.height * 0.5f;
		TmpPos.y *= 0.5f;
		TmpPos.y -= Screen.height * 0.55f;
		animFingerRight.transform.position = TmpPos;
	}

	/// <summary>
	/// Converts screen fractions to pixel coordinates centred on the screen middle. On a 1280×720
	/// screen, (0.75, 0.68) becomes (320, 129.6, 0).
	/// </summary>
	private Vector3 GetScreenPos(float WidthRate, float HeightRate) {
		Vector3 TmpResult = Vector3.zero;
		TmpResult.x = (WidthRate - 0.5f) * Screen.width;
		TmpResult.y = (HeightRate - 0.5f) * Screen.height;
		TmpResult.z = 0f;
		return TmpResult;
	}
	
	#region 튜토리얼 관련
	private Popup_Dialogue popup;
	/// <summary>
	/// Creates the dialogue popup on first use and reuses it afterwards. If the popup object has
	/// been destroyed, Unity's null comparison succeeds and a new one is created.
	/// </summary>
	public Popup_Dialogue GetPopupDialogue() {
		if(popup == null) {
			popup = (Popup_Dialogue)Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_Dialogue", typeof(Popup_Dialogue)), Vector3.zero, Quaternion.identity);
		}
		return popup;
	}

	private Popup_TutoTip popupTutoTip;
	/// <summary>
	/// Any tip still showing is destroyed before a new one is created, so at most one tip exists at
	/// a time.
	/// </summary>
	public void ShowTip(string message, float AppearTime, float ShowTime) {
		if(popupTutoTip != null) {
			Destroy(popupTutoTip.gameObject);
		}
		popupTutoTip = (Popup_TutoTip)Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_TutoTip", typeof(Popup_TutoTip)), Vector3.zero, Quaternion.identity);
		popupTutoTip.Show(message, AppearTime, ShowTime);
	}

	public float defaultSeed;
	public float DestroyScore;
	public float ComboScore;
	public float ShakerScore;
	public float DangerScore;
	public float EtcScore;

	/// <summary>
	/// Takes a snapshot of the score fields. LoadScoreSeed restores them after turning off every
	/// active EatingItem, then refreshes the seed UI and the score.
	/// </summary>
	private void SaveScoreSeed() {
		defaultSeed = Mng_Score.instance.GettingSeed;
		DestroyScore = Mng_Score.instance.DestroyScore;
		ComboScore = Mng_Score.instance.ComboScore;
		ShakerScore = Mng_Score.instance.ShakerScore;
		DangerScore = Mng_Score.instance.DangerScore;
		EtcScore = Mng_Score.instance.EtcScore;
	}
	private void LoadScoreSeed() {
		// 생성된 아이템들을 제거하고
		EatingItem[] TmpEatingItems = FindObjectsOfType(typeof(EatingItem)) as EatingItem[];
		if(TmpEatingItems != null) {
			for(int a = 0 ; a < TmpEatingItems.Length ; a++) {
				if(TmpEatingItems[a].gameObject.activeInHierarchy) {
					TmpEatingItems[a].OffActive();
				}
			}
		}

		Mng_Score.instance.GettingSeed = defaultSeed;
		Mng_Score.instance.DestroyScore = DestroyScore;
		Mng_Score.instance.ComboScore = ComboScore;
		Mng_Score.instance.ShakerScore = ShakerScore;
		Mng_Score.instance.DangerScore = DangerScore;
		Mng_Score.instance.EtcScore = EtcScore;
		Mng_Score.instance.RenewSeedUI();
		Mng_Score.instance.Update_Score();
	}

	/// <summary>
	/// Destroys the three explanation objects first, since they are not children of this object,
	/// then destroys the tutorial manager itself.
	/// </summary>
	public void Die() {
		if(Emphasis_Health.GO_Explanation != null) {
			Destroy(Emphasis_Health.GO_Explanation);
		}
		if(Emphasis_PrgWave.GO_Explanation != null) {
			Destroy(Emphasis_PrgWave.GO_Explanation);
		}
		if(Emphasis_Shield.GO_Explanation != null) {
			Destroy(Emphasis_Shield.GO_Explanation);
		}
		Destroy(gameObject);
	}
	#endregion
}
