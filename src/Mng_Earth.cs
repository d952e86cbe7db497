/*
 * Manages the planet's shield health, its health bar, the red low-health alert, and the moving
 * ship in ocean-hero style play. SetEarthPosition chooses which Earth object is active and moves
 * the SATI controller and pets onto it. InitHealth sets health from the earth level; OnDamage,
 * OnHeal and IncreaseMaxHealth change it and recolor the shield. FixedUpdate eases the bar toward
 * the health ratio, pulses the alert while it is shown, and bounces the ship between two side
 * markers. Health reaching zero asks GameManager to finish the game.
 */
using UnityEngine;
using System;

public class Mng_Earth : MonoBehaviour {

	public Transform	Transform_CenterOfEarth;
	/// <summary>
	/// Static copy of Transform_CenterOfEarth, set in Awake, so other code can reach the center
	/// without going through the instance.
	/// </summary>
	public static Transform	Tf_CenterOfEarth;
	public	Transform	Tf_DangerPoint;
	
	public	PackedSprite[]	PS_ShieldGreen;
	public	PackedSprite[] 	PS_RedAlert;
	
	public	Transform	Tf_OceanHero_Left;
	public	Transform	Tf_OceanHero_Right;
	public	Transform	Tf_Ship;
	public	GameObject	GO_IcedShip;
	
	public	float CurrentHealth;
	public	float MaxHealth;
	public	float AccumulatedDamage;
	/// <summary>
	/// A counter, not a flag: each SetInvincible(true) needs a matching SetInvincible(false) before
	/// damage applies again.
	/// </summary>
	private	int Invincible;
	private	bool 	IncreaseAlphaOfRedAlert;
	float	TmpAlpha;
	/// <summary>
	/// At a pulse low point, the alert keeps pulsing while health is at or below this fraction of
	/// MaxHealth, and hides once health is above it.
	/// </summary>
	private	float	AlertHealthRate = 0.25f;//% * 0.01f
	
	public	UIProgressBar	Prg_ShieldHealth;

	public Earth[]	Earths;
	private int EarthIndex;
	public static EarthPos earthPos;
	public float DangerPointDistance;
	private bool IcedShip;

	//Change Position Variables
	public float	EarthMovingSpeed;
	
	//Shield Variables
	public float	ShieldRate;
	/// <summary>
	/// Duration given to CreateShield when a hit rolls under ShieldRate.
	/// </summary>
	public float	ShieldTime;

	private static Mng_Earth s_Instance = null;

	/// <summary>
	/// Finds the scene's Mng_Earth on first access and caches it for later calls.
	/// </summary>
	public static Mng_Earth	instance {
		get 
		{
			if (s_Instance == null) 
			{
				s_Instance = FindObjectOfType(typeof(Mng_Earth)) as Mng_Earth;
			}
			
			return s_Instance;
		}
	}

	void Awake()
	{
		// Places the center, the danger point and the ship bounds from CVLevel values. The two
		// side markers mirror each other at plus and minus XPosOceanHeroShip.
		Tf_CenterOfEarth = Transform_CenterOfEarth;
		Tf_CenterOfEarth.localPosition = new Vector3(0f, CVLevel.YPosCenterOfEarth, 0f);
		Tf_DangerPoint.localPosition = new Vector3(0f, CVLevel.YPosDangerPoint, 0f);
		Tf_OceanHero_Left.localPosition = new Vector3(-CVLevel.XPosOceanHeroShip, 0f, 0f);
		Tf_OceanHero_Right.localPosition = new Vector3(CVLevel.XPosOceanHeroShip, 0f, 0f);
	}

	/// <summary>
	/// Refills health to the current MaxHealth and unhides the shield sprites, through SaveShield.
	/// </summary>
	public void InitEarth() {
		SaveShield();
	}

	public void SetEarthPosition(PlayType playType, EarthPosition TmpEarthPos, float MovingSpeed, float MaxPos) {

		Vector3 EulerAngle = Vector3.zero;
		Vector3 ResetPos = Vector3.zero;
		
		// Rnd resolves to Left or Right with roughly equal chance.
		if(TmpEarthPos == EarthPosition.Rnd) {
			if(UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f) {
				TmpEarthPos = EarthPosition.Left;
			}else {
				TmpEarthPos = EarthPosition.Right;
			}
		}
		
		// OceanHero and Survival use earth 1 and hide every background earth. Other play types use
		// earth 0, reset it to the origin with no rotation, and align the background earth to it
		// while keeping the background's own z depth.
		if(playType == PlayType.OceanHero || playType == PlayType.Survival) {
			earthPos = EarthPos.OceanHero;
			SelectEarth(1);
		}else {
			earthPos = EarthPos.Normal;
			SelectEarth(0);
			
			Earths[EarthIndex].transform.position = ResetPos;
			Earths[EarthIndex].transform.eulerAngles = EulerAngle;
			
			BG_Earth BgEarth = FindObjectOfType(typeof(BG_Earth)) as BG_Earth;
			if(BgEarth != null) {
				ResetPos = Earths[EarthIndex].transform.position;
				ResetPos.z = BgEarth.transform.position.z;
				
				BgEarth.transform.position = ResetPos;
				BgEarth.transform.eulerAngles = Earths[EarthIndex].transform.eulerAngles;
			}
		}
		
		// Scaled by screen rate so ship travel matches the resolution. The sign of the speed later
		// sets the ship's direction.
		EarthMovingSpeed = MovingSpeed * Mng_Resolution.ScreenRate;

		BG_Earth[]	BgEarths = FindObjectsOfType(typeof(BG_Earth)) as BG_Earth[];
		if(BgEarths != null) {
			for(int i = 0 ; i < BgEarths.Length ; ++ i) {
				if(earthPos == EarthPos.OceanHero) {
					BgEarths[i].gameObject.SetActive(false);
				}else {
					BgEarths[i].gameObject.SetActive(true);
				}
			}
		}
		
		UpdateShieldColor(1);
	}
	
	//Get Distance Between Center of Earth & DangerPoint
	public	float GetDangerPointDistance() {
		return Vector3.Distance(Tf_CenterOfEarth.position, Tf_DangerPoint.position);
	}
	
	//Select Earth
	private void SelectEarth(int Index) {
		// Activates only the chosen earth, moves the SATI controller into its slot, and
		// deactivates every other earth. Each pet slot is shown only when an initialized pet has
		// that SlotIndex; that pet is parented there with its transform reset.
		EarthIndex = Index;
		for(int i = 0 ; i < Earths.Length ; ++ i) {
			if(i == EarthIndex) {
				Earths[i].gameObject.SetActive(true);
				
				SATIController.instance.transform.parent 		= Earths[i].Tf_SATIPos;
				SATIController.instance.transform.localPosition = Vector3.zero;
				SATIController.instance.transform.localScale	= Vector3.one;
				
				if(Earths[i].Tf_PetPos != null) {
					AIPet[] aiPets = SATIController.instance.aiPets;
					
					if(aiPets != null) {
						for(int j = 0 ; j < Earths[i].Tf_PetPos.Length ; ++ j) {
							Earths[i].Tf_PetPos[j].gameObject.SetActive(false);
							
							for(int k = 0 ; k < aiPets.Length ; ++ k) {
								if(aiPets[k] != null && aiPets[k].SlotIndex == j && aiPets[k].Inited) {
									Earths[i].Tf_PetPos[j].gameObject.SetActive(true);
									

									aiPets[k].transform.parent			= Earths[i].Tf_PetPos[j];
									aiPets[k].transform.localPosition	= Vector3.zero;
									aiPets[k].transform.localScale		= Vector3.one;
									aiPets[k].transform.localEulerAngles= Vector3.zero;
									
								}
							}
						}
					}
				}
				continue;
			}
			else {
				Earths[i].gameObject.SetActive(false);
			}
		}
	}
	
	//Init Health Related
	public	void InitHealth(int EarthLevel, float HealthRate) {
		// Current and max start equal. Example: base HP 200 with HealthRate 0.5 gives 100 for
		// both.
		CurrentHealth = CVEarthShield.GetHP(EarthLevel);
		CurrentHealth *= HealthRate;
		MaxHealth = CurrentHealth;
		
		Prg_ShieldHealth.Value = 1f;
		
		UpdateShieldColor(1);
	}

	void Start () {
		HideRedAlertAlpha(true);
		for(int i = 0 ; i < PS_RedAlert.Length ; ++ i) {
			// Alert strips are 73 units wide times the screen rate, and as tall as the screen.
			PS_RedAlert[i].SetSize(73f * Mng_Resolution.ScreenRate, Screen.height);
		}
	}

	//Update UI Shield Related
	void UpdateUI() {
		
		// The bar closes part of the gap each step, so it trails damage instead of jumping.
		// Example: bar at 1, percent 0.5, deltaTime 0.02 gives t 0.06 and a new value of 0.97.
		float percent = CurrentHealth / MaxHealth;
		Prg_ShieldHealth.Value = Mathf.Lerp(Prg_ShieldHealth.Value, percent, Time.deltaTime * 3);
	}
	
	//Update Shield Color
	void UpdateShieldColor(float HealthRate) {
		for(int i = 0 ; i < PS_ShieldGreen.Length ; ++ i) {
			// Green and blue scale with HealthRate, so the shield shifts from white toward red.
			// Alpha runs from about 0.35 at zero health to 1 at full. Example: rate 0.5 gives (1,
			// 0.5, 0.5, about 0.68).
			PS_ShieldGreen[i].Color = new Color(1f, 1f * HealthRate, 1f * HealthRate, Mathf.Lerp(0.3529f, 1f, HealthRate));
		}
	}
	
	void FixedUpdate() {
		
		if(GameManager.gameState != GameState.GameOver) {
			UpdateUI();
		}
		
		if(GameManager.gameState == GameState.Play) {
			// Alpha climbs to 1 and falls to 0 at one unit per second. At each low point the alert
			// hides if health is above AlertHealthRate of max, and otherwise starts climbing
			// again.
			if(!PS_RedAlert[0].IsHidden()) {
				if(IncreaseAlphaOfRedAlert) {
					TmpAlpha += Time.deltaTime;
					if(TmpAlpha > 1f) {
						TmpAlpha = 1f;
						IncreaseAlphaOfRedAlert = false;
					}
					
					SetRedAlertAlpha(TmpAlpha);
				}else {
					TmpAlpha -= Time.deltaTime;
					if(TmpAlpha < 0f) {
						TmpAlpha = 0f;
						if(CurrentHealth > MaxHealth * AlertHealthRate) {
							HideRedAlertAlpha(true);
						}else {
						IncreaseAlphaOfRedAlert = true;
						}
					}
					SetRedAlertAlpha(TmpAlpha);
				}
			}

			// The ship moves only when not iced. It turns back only after passing a side marker,
			// so it can overshoot by one step before reversing.
			if(earthPos == EarthPos.OceanHero && !IcedShip) {
				Tf_Ship.Translate(Vector3.right * EarthMovingSpeed * Time.deltaTime, Space.Self);
				
				if(EarthMovingSpeed > 0f) {
					if(Tf_Ship.position.x > Tf_OceanHero_Right.position.x) {
						EarthMovingSpeed *= -1f;
					}
				}else {
					if(Tf_Ship.position.x < Tf_OceanHero_Left.position.x) {
						EarthMovingSpeed  *= -1f;
					}
				}
			}
		}
	}
	
	public	void SetIcedShipState(bool TmpIsIced) {
		IcedShip = TmpIsIced;
		if(IcedShip) {
			GO_IcedShip.SetActive(true);
		}else {
			GO_IcedShip.SetActive(false);
		}
	}
	
	public void SetRedAlertAlpha(float alpha) {
		for(int i = 0 ; i < PS_RedAlert.Length ; ++ i) {
			PS_RedAlert[i].Color = new Color(255,255,255,alpha);
		}
	}
	
	public void HideRedAlertAlpha(bool Hide) {
		// Alpha resets to 0 before the strips are shown or hidden. If they end up visible, the
		// pulse starts by rising.
		TmpAlpha = 0;
		SetRedAlertAlpha(TmpAlpha);

		for(int i = 0 ; i < PS_RedAlert.Length ; ++ i) {
			PS_RedAlert[i].Hide(Hide);
		}
		if(!PS_RedAlert[0].IsHidden()) {
			IncreaseAlphaOfRedAlert = true;
		}
	}
	
	public void OnDamage(float TmpDamage, float DecreasingRateOfDamage, Vector3 AttackPos) {
		// Hits are ignored while invincible, outside the Play state, or while OnBot reports a
		// positive value.
		if(Invincible > 0 || GameManager.gameState != GameState.Play || GameManager.instance.OnBot.get() > 0) {
			return;
		}
		
		// Example: damage 10 with reduction 0.2 becomes 8, and the popup text shows it times 100,
		// as -800.
		if(DecreasingRateOfDamage > 0) {
			TmpDamage = (1 - DecreasingRateOfDamage) * TmpDamage;
		}
		
		TextDamage TmpText = (TextDamage)Instantiate(Resources.Load("Prefabs/40_Play/Text/TextDamage", typeof(TextDamage)), AttackPos, Quaternion.identity);
		if(TmpText != null) {
			TmpText.Init(Mng_Text.CombineString("-", (TmpDamage * 100).ToString("N0")));
		}
		
		Mng_Effect.instance.CreateEffectHitEarth(AttackPos);
		Mng_Audios.instance.OneShotAudio (Mng_Text.CombineString ("Sounds/40_Play/AttackEarth", UnityEngine.Random.Range(0,3).ToString()), true);
		
		// A hit that gets through also fills the power shot, raises the NoDamage hidden mission
		// value, and resets the combo.
		Mng_Controller.instance.AddPowerShotDeltaTime(CVSATI.PowerShot_FillAmountByDamaged);
		
		Mng_HiddenMissions.instance.IncreaseValue(HiddenMissionType.NoDamage, 0);
		
		Mng_Score.instance.ResetCombo();
		
		CurrentHealth -= TmpDamage;
		// Adds up all applied damage, including any overshoot past zero health.
		AccumulatedDamage += TmpDamage;
		UpdateShieldColor(CurrentHealth / MaxHealth);
		
		ShakeCamera	TmpCameraShake = FindObjectOfType(typeof(ShakeCamera)) as ShakeCamera;
		if(TmpCameraShake != null) {
			TmpCameraShake.SetOption(8f, 20f);
			TmpCameraShake.StartShake(1f);
		}
		
		// At zero or below, the shield sprites hide and the finish decision is requested. No alert
		// or random shield follows.
		if(CurrentHealth <= 0) {
			for(int i = 0 ; i < PS_ShieldGreen.Length ; ++ i) {
				PS_ShieldGreen[i].Hide(true);
			}
			if(GameManager.instance != null) {
				GameManager.instance.DecisionFinishGame();
			}
			return;
		}
		
		// Below 30% the alert is shown. FixedUpdate hides it again at a pulse low point once
		// health is above 25%.
		if(CurrentHealth/ MaxHealth < 0.3f) {
			HideRedAlertAlpha(false);
		}
		
		// A surviving hit spawns a shield with probability ShieldRate.
		if(UnityEngine.Random.Range(0f, 1f) < ShieldRate) {
			instance.CreateShield(ShieldTime, true);
		}
	}
	
	public void OnHeal(float TmpHeal) {
		CurrentHealth += TmpHeal;
		// Capped at MaxHealth.
		if(CurrentHealth >= MaxHealth) {
			CurrentHealth = MaxHealth;
		}
		UpdateShieldColor(CurrentHealth / MaxHealth);
	}
	
	public void IncreaseMaxHealth(float TmpHealth) {
		// Max and current rise by the same amount, so a damaged earth keeps the same gap below
		// max.
		MaxHealth += TmpHealth;
		CurrentHealth += TmpHealth;
		if(CurrentHealth >= MaxHealth) {
			CurrentHealth = MaxHealth;
		}
		UpdateShieldColor(CurrentHealth / MaxHealth);
	}

	public void SaveShield() {
		CurrentHealth = MaxHealth;
		UpdateShieldColor(CurrentHealth / MaxHealth);
		for(int i = 0 ; i < PS_ShieldGreen.Length ; ++ i) {
			PS_ShieldGreen[i].Hide(false);
		}
	}

	public void SetInvincible(bool State) {
		if(State) {
			++ Invincible;
		}else {
			// Clamped at 0, so an unmatched false cannot push the counter negative.
			-- Invincible;
			if(Invincible < 0) {
				Invincible = 0;
			}
		}
	}

	public bool IsInvincible() {
		if(Invincible <= 0) {
			return false;
		}
		
		return true;
	}

	public	void	CreateShield(float shieldTime, bool KillEnemy) {
		string path = "Prefabs/40_Play/Items/Item_Shield";
			
		// The shield spawns at the earth's center with its z rotation zeroed, then receives its
		// duration and whether it kills enemies.
		Item_Shield item = (Item_Shield)Instantiate(Resources.Load(path , typeof(Item_Shield)) , Tf_CenterOfEarth.position, Quaternion.identity);
		if(item != null) {
			Vector3 EulerAngles = item.transform.eulerAngles;
			EulerAngles.z = 0;
			item.transform.eulerAngles = EulerAngles;
			item.Init(shieldTime, KillEnemy);
		}
	}
	
}
