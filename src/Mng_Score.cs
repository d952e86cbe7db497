using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The score of a play and its parts (kills, combos, shaker, danger kills, end bonuses), the combo
/// count and the best combos, the juice each kind of fruit killed gives, the seeds and cubes got,
/// the counts that the records and achievements take, and the score shown on the screen.
/// </summary>
public class Mng_Score : MonoBehaviour
{
	/// <summary>
	/// A cube a boss dropped in the play, opened at the result in its order; Class is 0 bronze, 1
	/// silver, 2 gold.
	/// </summary>
	public class DropCube
	{
		public CubeOpenOrder Order;
		public int Class;
	}
	
	public SpriteText		Lbl_Score;				// 점수 표시 
	public SpriteText		Lbl_Seed;				// 수확한 씨앗 표시 
	public AudioSource		AS_DoubleScoreLoop;		// 2배 점수 루프 음향 
	public AudioSource		AS_GoldBonusRate;		// 골드 보너스 음향 
	public TextDoubleScore	Pf_TextDoubleScore;		// 위험 지역 처치 2배 점수 텍스트 
	
	public float DestroyScore;		// 처치 점수 
	public float ComboScore;		// 컴보 점수 
	public float ShakerScore;		// 흔들기 점수 
	public float DangerScore;		// 위험 지역 처치 점수 
	public float EtcScore;			// 남은 체력/탄수/함선 점수 
	
	public int Combo;				// 지구가 맞지 않고 이어진 처치 수 
	public int LackingSpawnedSeed;	// 아직 떨어뜨리지 못한 씨앗 수 
	
	public SInt CountIceEnemies		= new SInt();
	public SInt CountKillBoss		= new SInt();
	public SInt CountKillEnemies	= new SInt();
	public SInt CountKillStarFruit	= new SInt();
	public SInt CountFever			= new SInt();
	public SInt CountShaker			= new SInt();
	
	public SInt BestCombo			= new SInt();	// 가장 길었던 컴보 
	public SInt BestComboInOneShot	= new SInt();	// 한 번의 SATI 공격으로 처치한 최대 수 
	public SInt ScoreLevel			= new SInt();	// 별 등급 0 ~ 3 
	
	public float GettingSeed;						// 수확한 씨앗 
	public float GettingBonusSeed;					// 보너스 씨앗 
	public SInt GoalBonusSeed		= new SInt();	// 목표 보너스 씨앗 (보너스 씨앗에 포함) 
	public float GoldBonusRateEndGame;				// 게임 끝 골드 보너스 비율 
	
	// 처치한 과일 종류별 쥬스 
	public int Apple_JuiceCount;
	public int AppleHard_JuiceCount;
	public int Orange_JuiceCount;
	public int Pineapple_JuiceCount;
	public int Strawberry_JuiceCount;
	public int Watermelon_JuiceCount;
	public int Pear_JuiceCount;
	public int Banana_JuiceCount;
	public int DragonFruit_JuiceCount;
	public int Grape_JuiceCount;
	
	public List<DropCube> listCube = new List<DropCube>();
	
	public PlayerRecord records = new PlayerRecord();
	
	// SATI 연속 공격 컴보: 컴보 번호 -> 처치 수 
	private Dictionary<int, int> SATICombos = new Dictionary<int, int>();
	
	private static Mng_Score s_Instance = null;
	public static Mng_Score instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Score)) as Mng_Score;
			}
			return s_Instance;
		}
	}
	
	void Start()
	{
		Update_Score();
	}
	
	public float GetTotalScore()
	{
		return DestroyScore + ComboScore + ShakerScore + DangerScore + EtcScore;
	}
	
	public void RenewSeedUI()
	{
		Lbl_Seed.Text = ((int)GettingSeed).ToString("N0");
	}
	
	public void Update_Score()
	{
		Lbl_Score.Text = ((int)GetTotalScore()).ToString("N0");
	}
	
	/// <summary>
	/// A kill: its score counts, the combo goes on (the best one is kept) and the fruit gives its
	/// juice.
	/// </summary>
	public void AddDestroyScore(int TmpScore, EnemiesType enemyType)
	{
		DestroyScore += TmpScore;
		++ Combo;
		if(Combo > BestCombo.get())
			BestCombo.set(Combo);
		AddJuice(enemyType);
		Update_Score();
	}
	
	private void AddJuice(EnemiesType enemyType)
	{
		switch(enemyType)
		{
		case EnemiesType.Apple			: ++ Apple_JuiceCount;			break;
		case EnemiesType.AppleHard		: ++ AppleHard_JuiceCount;		break;
		case EnemiesType.Orange			: ++ Orange_JuiceCount;			break;
		case EnemiesType.Pineapple		: ++ Pineapple_JuiceCount;		break;
		case EnemiesType.Strawberry		: ++ Strawberry_JuiceCount;		break;
		case EnemiesType.Watermelon		: ++ Watermelon_JuiceCount;		break;
		case EnemiesType.Pear			: ++ Pear_JuiceCount;			break;
		case EnemiesType.Banana			: ++ Banana_JuiceCount;			break;
		case EnemiesType.DragonFruit	: ++ DragonFruit_JuiceCount;	break;
		case EnemiesType.Grape			: ++ Grape_JuiceCount;			break;
		}
	}
	
	/// <summary>
	/// A kill inside the danger radius scores again (double), shown by a rising text where it died.
	/// </summary>
	public void AddDangerCount(Vector3 TmpPos, int TmpScore)
	{
		DangerScore += TmpScore;
		Instantiate(Pf_TextDoubleScore, TmpPos, Quaternion.identity);
		Update_Score();
	}
	
	/// <summary>
	/// The earth was hit: the combo breaks.
	/// </summary>
	public void ResetCombo()
	{
		Combo = 0;
	}
	
	public void CreateSATICombo(int ComboIndex, bool Show)
	{
		SATICombos[ComboIndex] = 0;
	}
	
	/// <summary>
	/// A kill by a SATI combo: counted on the combo (the most kills of one attack are kept), its
	/// score goes to the combo score.
	/// </summary>
	public void AddSATICombo(int ComboIndex, int TmpScore)
	{
		int Count;
		SATICombos.TryGetValue(ComboIndex, out Count);
		SATICombos[ComboIndex] = Count + 1;
		if(Count + 1 > BestComboInOneShot.get())
			BestComboInOneShot.set(Count + 1);
		ComboScore += TmpScore;
		Update_Score();
	}
	
	public void DestroySATICombo(int ComboIndex)
	{
		SATICombos.Remove(ComboIndex);
	}
	
	public int GetLackingSpawnedSeed()
	{
		return LackingSpawnedSeed;
	}
	
	/// <summary>
	/// A score carrier (Text_Score) has flown to the score: its value is added to its part and the
	/// carrier goes.
	/// </summary>
	public void CreateScoreEffect(CarrierType carrierType, int TmpValue, GameObject Carrier, PackedSprite PS_Title, SpriteText Lbl_Value)
	{
		switch(carrierType)
		{
		case CarrierType.ComboPet		:
		case CarrierType.ComboDanger	: ComboScore += TmpValue;	break;
		case CarrierType.ComboShaker	: ShakerScore += TmpValue;	CountShaker.Add(1);	break;
		default							: EtcScore += TmpValue;		break;
		}
		Update_Score();
		Destroy(Carrier);
	}
	
	/// <summary>
	/// The loop sounds follow the sound setting.
	/// </summary>
	public void RenewAS_DoubleScoreLoop()
	{
		AS_DoubleScoreLoop.mute = !Setting.isSound;
	}
	
	public void RenewAS_GoldBonusRate()
	{
		AS_GoldBonusRate.mute = !Setting.isSound;
	}
}
