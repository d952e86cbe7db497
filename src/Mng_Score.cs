using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The score of a play and its parts (kills, combos, shaker, danger kills, end bonuses), the combo
/// count, the counts that the records and achievements take, and the score shown on the screen.
/// </summary>
public class Mng_Score : MonoBehaviour
{
	public SpriteText		Lbl_Score;				// 점수 표시 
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
	
	public void Update_Score()
	{
		Lbl_Score.Text = ((int)GetTotalScore()).ToString("N0");
	}
	
	/// <summary>
	/// A kill: its score counts and the combo goes on.
	/// </summary>
	public void AddDestroyScore(int TmpScore, EnemiesType enemyType)
	{
		DestroyScore += TmpScore;
		++ Combo;
		Update_Score();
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
	/// A kill by a SATI combo: counted on the combo, its score goes to the combo score.
	/// </summary>
	public void AddSATICombo(int ComboIndex, int TmpScore)
	{
		int Count;
		SATICombos.TryGetValue(ComboIndex, out Count);
		SATICombos[ComboIndex] = Count + 1;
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
		case CarrierType.ComboShaker	: ShakerScore += TmpValue;	break;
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
