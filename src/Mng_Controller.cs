using UnityEngine;
using System.Collections;

/// <summary>
/// The player's controller in a play: the chosen SATI, the shot (a touch held on the field aims a
/// path from the SATI's sound ball to the finger, shown by the dotted line; holding longer charges
/// the full-power levels; the release fires the sound ball along it), the power shot gauge and its
/// shot, the touch sensitivity, and how many power shots and items the play has used (for the
/// result). The tutorial drives the same members.
/// </summary>
public class Mng_Controller : MonoBehaviour
{
	public static SatisfactionType SelectedSATIType;
	public static int PowerShotState;			// 가득 찬 파워샷 게이지 수 (3: 최대) 
	public static int CurrentSoundWaveCount;	// 날아가고 있는 음파 수 
	
	public float PowerShotDeltaTime;			// 파워샷 게이지 
	public float PowerShotTime;					// 게이지 하나가 차는 시간 
	public float SensitivityController = 0.5f;	// 컨트롤러 감도 
	
	public int MaxLevelFullPower = 2;			// 모을 수 있는 풀파워 단계 
	public int LevelFullPower;					// 이번 샷의 풀파워 단계 
	public bool IsPowerUpState;					// 풀파워로 쏘는가 
	public float TouchRate;						// 누른 시간 / 풀파워 시간 (0 ~ 1) 
	
	public int MaxCountOfDots = 20;				// 점선의 점 수 
	public float IntervalOfDottedLine = 40f;	// 첫 점 간격 (점마다 줄어듦) 
	
	public BezierSplineComponent Path;			// 조준 경로 
	public GameObject DottedLineParent;
	public UIProgressBar Prg_PowerShot;
	public PackedSprite PS_FullPowerShot;
	public SoundBall Pf_SoundBall;
	
	public int CountFirePowerShot;							// 이번 판 파워샷 수 
	public SInt ItemUsingCount_Bomb		= new SInt();		// 이번 판 폭탄캡슐 사용 수 
	public SInt ItemUsingCount_Revival	= new SInt();		// 이번 판 부활캡슐 사용 수 
	public SInt ItemUsingCount_Starting	= new SInt();		// 이번 판 시작 아이템 사용 수 
	
	/// <summary>
	/// Gauge colours by PowerShotState: empty, one, two and three gauges full.
	/// </summary>
	private static readonly Color[] PowerShotColors = { Color.white, new Color(1f, 0.878f, 0.055f, 1f), new Color(1f, 0.6f, 0.1f, 1f), new Color(1f, 0.372f, 0.16f, 1f) };
	
	private bool OnController = true;
	private bool IsTouching;
	private float TouchTime;
	private SoundBall HeldSoundBall;
	private PackedSprite[] PS_DottedLine;
	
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
		PowerShotState = 0;
		CurrentSoundWaveCount = 0;
	}
	
	void Start()
	{
		SelectedSATIType = (SatisfactionType)GameData.GetSelectedSATIType;
		PowerShotTime = CVSATI.PowerShotTime[(int)SelectedSATIType];
		PS_DottedLine = new PackedSprite[MaxCountOfDots];
		PackedSprite TmpPack = Resources.Load("Prefabs/FAGuidlineDot", typeof(PackedSprite)) as PackedSprite;
		for(int a = 0 ; a < MaxCountOfDots ; a++)
		{
			PS_DottedLine[a] = (PackedSprite)Instantiate(TmpPack);
			PS_DottedLine[a].transform.parent = DottedLineParent.transform;
		}
		DottedLineParent.SetActive(false);
		RenewPrgPowerShot();
		RenewColorPrgPowerShot();
	}
	
	/// <summary>
	/// While playing: the gauge fills with time, a shake fires a full power shot, and the touch aims,
	/// charges and fires.
	/// </summary>
	void Update()
	{
		if(GameManager.gameState != GameState.Play || !OnController)
		{
			return;
		}
		AddPowerShotDeltaTime(Time.deltaTime);
		if(PowerShotState > 0)
		{
			Mng_Shaking managerShaker = FindObjectOfType(typeof(Mng_Shaking)) as Mng_Shaking;
			if(managerShaker != null && managerShaker.IsShaked())
			{
				FirePowerShot();
			}
		}
		
		if(Input.touchCount > 0)
		{
			if(!IsTouching)
			{
				IsTouching = true;
				TouchTime = 0f;
				LevelFullPower = 0;
				SATIController.instance.PlayAnim_AttackReady();
				CreateSoundBall();
			}
			TouchTime += Time.deltaTime;
			Aim(new Vector3(Input.mousePosition.x - Screen.width * 0.5f, Input.mousePosition.y - Screen.height * 0.5f, 0f));
		}
		else if(IsTouching)
		{
			IsTouching = false;
			DottedLineParent.SetActive(false);
			Fire(Path);
		}
	}
	
	/// <summary>
	/// The path runs straight from the sound ball to the finger; the charge rises with the time held,
	/// one level at the second power time and the last at the full power time, up to
	/// MaxLevelFullPower.
	/// </summary>
	private void Aim(Vector3 TouchPos)
	{
		Vector3 BallPos = SATIController.instance.skeletonSATI.GetSoundBallPos();
		BallPos.z = 0f;
		Path.Spline.m_points[0].m_point = BallPos;
		Path.Spline.m_points[1].m_point = (BallPos + TouchPos) * 0.5f;
		Path.Spline.m_points[2].m_point = TouchPos;
		Path.Spline.Build();
		
		TouchRate = Mathf.Min(1f, TouchTime / GetFullPowerTime());
		int TmpLevel = 0;
		if(TouchTime >= GetFullPowerTime())
		{
			TmpLevel = 2;
		}
		else if(TouchTime >= GetSecondPowerTime())
		{
			TmpLevel = 1;
		}
		LevelFullPower = Mathf.Min(TmpLevel, MaxLevelFullPower);
		IsPowerUpState = LevelFullPower > 0;
		
		DrawDottedLine();
		ShakeSoundBall(BallPos, true, TouchRate, 2f * (LevelFullPower + 1) * Mng_Resolution.ScreenRate);
	}
	
	/// <summary>
	/// The dots lie along the path, closer together towards its end; the ones past it are hidden.
	/// </summary>
	private void DrawDottedLine()
	{
		DottedLineParent.SetActive(true);
		float CurrentPos = 0f;
		float ReducedInterval = IntervalOfDottedLine / MaxCountOfDots;
		for(int a = 0 ; a < MaxCountOfDots ; a++)
		{
			CurrentPos += (IntervalOfDottedLine - ReducedInterval * a) * Mng_Resolution.ScreenRate;
			bool OnPath = CurrentPos < Path.Spline.Length;
			PS_DottedLine[a].gameObject.SetActive(OnPath);
			if(OnPath)
			{
				PS_DottedLine[a].PlayAnim(LevelFullPower);
				PS_DottedLine[a].transform.position = Path.transform.TransformPoint(Path.Spline.GetPositionAtDistance(CurrentPos));
			}
		}
	}
	
	/// <summary>
	/// Turns the player's touches on or off (the tutorial shuts them during its talks); an aim in
	/// progress is dropped.
	/// </summary>
	public void SetActive(bool IsEnable)
	{
		OnController = IsEnable;
		if(!IsEnable)
		{
			IsTouching = false;
			DottedLineParent.SetActive(false);
		}
	}
	
	/// <summary>
	/// A sound ball waits at the SATI's sound ball position until it is fired; one at a time.
	/// </summary>
	public void CreateSoundBall()
	{
		if(HeldSoundBall != null)
		{
			return;
		}
		HeldSoundBall = (SoundBall)Instantiate(Pf_SoundBall, SATIController.instance.skeletonSATI.GetSoundBallPos(), Quaternion.identity);
	}
	
	/// <summary>
	/// The waiting ball trembles round its place, the more the longer it is charged.
	/// </summary>
	public void ShakeSoundBall(Vector3 TmpPos, bool IsShake, float TmpTouchRate, float ShakeRate)
	{
		if(HeldSoundBall == null)
		{
			return;
		}
		if(IsShake)
		{
			TmpPos.x += Random.Range(-1f, 1f) * ShakeRate * TmpTouchRate;
			TmpPos.y += Random.Range(-1f, 1f) * ShakeRate * TmpTouchRate;
		}
		HeldSoundBall.transform.position = TmpPos;
	}
	
	/// <summary>
	/// The waiting ball (a new one if none waits) flies along the path with the SATI's damage, raised
	/// by the full power level when the shot is powered up; the charge is then spent.
	/// </summary>
	public void Fire(BezierSplineComponent TmpPath)
	{
		CreateSoundBall();
		float Damage = GameData.GetCurDamage;
		int TmpLevel = IsPowerUpState ? LevelFullPower : 0;
		Damage *= CVSATI.FullPowerDamageRate[TmpLevel];
		float MaxLength = Vector3.Distance(SATIController.instance.transform.position, Vector3.zero) + Mathf.Sqrt(Mathf.Pow(Screen.width, 2f) + Mathf.Pow(Screen.height, 2f));
		HeldSoundBall.Fire(TmpPath, Damage, 1f + TmpLevel * 0.25f, MaxLength);
		HeldSoundBall = null;
		
		IsPowerUpState = false;
		LevelFullPower = 0;
		TouchRate = 0f;
	}
	
	public float GetFullPowerTime()
	{
		return CVSATI.SATI_FullPowerTime_First + CVSATI.SATI_FullPowerTime_Second;
	}
	
	public float GetSecondPowerTime()
	{
		return CVSATI.SATI_FullPowerTime_First;
	}
	
	/// <summary>
	/// The gauge fills; each time it is full another power shot level is stored (up to 3) and it
	/// starts again, the third one stays full.
	/// </summary>
	public void AddPowerShotDeltaTime(float TmpTime)
	{
		if(PowerShotState >= 3)
		{
			return;
		}
		PowerShotDeltaTime += TmpTime;
		if(PowerShotDeltaTime >= PowerShotTime)
		{
			PowerShotState++;
			PowerShotDeltaTime = PowerShotState < 3 ? 0f : PowerShotTime;
			RenewColorPrgPowerShot();
			AnimFillFullPowershot();
		}
		RenewPrgPowerShot();
	}
	
	public void RenewPrgPowerShot()
	{
		Prg_PowerShot.Value = PowerShotDeltaTime / PowerShotTime;
	}
	
	public void RenewColorPrgPowerShot()
	{
		Prg_PowerShot.Color = PowerShotColors[Mathf.Clamp(PowerShotState, 0, 3)];
	}
	
	public void AnimFillFullPowershot()
	{
		PS_FullPowerShot.PlayAnim(Mathf.Clamp(PowerShotState - 1, 0, 2));
	}
	
	/// <summary>
	/// The stored power shot goes out as a wave from the sound ball over the whole screen: each enemy
	/// it crosses takes the SATI's damage times the power shot rate for each stored level, once.
	/// The gauge is spent.
	/// </summary>
	public void FirePowerShot()
	{
		if(PowerShotState <= 0)
		{
			return;
		}
		CountFirePowerShot++;
		float Damage = GameData.GetCurDamage * CVSATI.PowerShotDamageRate * PowerShotState;
		PowerShotState = 0;
		PowerShotDeltaTime = 0f;
		RenewPrgPowerShot();
		RenewColorPrgPowerShot();
		StartCoroutine(PowerShotInCoroutine(SATIController.instance.skeletonSATI.GetSoundBallPos(), Damage));
	}
	
	private IEnumerator PowerShotInCoroutine(Vector3 Center, float Damage)
	{
		CurrentSoundWaveCount++;
		float MaxRadius = Mathf.Sqrt(Mathf.Pow(Screen.width, 2f) + Mathf.Pow(Screen.height, 2f));
		float Radius = 0f;
		System.Collections.Generic.List<EnemiesBaseAI> listHit = new System.Collections.Generic.List<EnemiesBaseAI>();
		while(Radius < MaxRadius)
		{
			Radius += CVSATI.PowerShotSpeed * Mng_Resolution.ScreenRate * Time.deltaTime;
			foreach(EnemiesBaseAI enemy in FindObjectsOfType(typeof(EnemiesBaseAI)))
			{
				if(!listHit.Contains(enemy) && Vector3.Distance(enemy.transform.position, Center) <= Radius)
				{
					listHit.Add(enemy);
					enemy.OnDamage(Damage, Center, Quaternion.identity, true, false);
				}
			}
			yield return new WaitForFixedUpdate();
		}
		CurrentSoundWaveCount--;
	}
	
	public void SetSensitivityController(float TmpSensitivity)
	{
		SensitivityController = TmpSensitivity;
	}
}
