/*
 * Shield enemy made of a protector skeleton and a shield with its own collider. Init sets health
 * from the mission, episode and stage level, then starts a coroutine that fades and grows the
 * protector in and waits a start delay. It then opens the shield, or under the Ink3 satisfaction
 * type plays the protector's death instead. State goes from 0 (appearing) to 1 (ready) to 2 (off),
 * and damage and TurnOff are ignored outside state 1. Losing all health turns the shield off and
 * destroys the object after its explosion animation.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyShield : MonoBehaviour { 
	public SkeletonAnimation skeletonProtector;
	public SkeletonAnimation skeletonShield;
	public SphereCollider ShieldCollider;
	public UIProgressBar Prg_Health;
	
	public float HealthTotal;
	private float HealthCurrent;

    private int State;

	//==================================================================
	public void Init() {
        State = 0;
		skeletonProtector.state.ClearTrack(0);
		skeletonProtector.state.SetAnimation(0, "protecter_die_idle", false);
		skeletonShield.transform.localScale = Vector3.zero;
        ShieldCollider.enabled = false;

		int TmpLevel = CVEnemiesLevel.GetLevelOfEnemies(GameManager.MissionLevel.get(), GameManager.EpisodeIndex.get(), GameManager.StageIndex.get());
		HealthTotal = CVEnemiesAbilities.GetEnemyShieldLife(GameManager.MissionLevel.get(), TmpLevel);
		HealthCurrent = HealthTotal;
		RenewPrgHealth();

		Prg_Health.gameObject.SetActive(false);

        StartCoroutine(FadeInInCoroutine());
	}

	private IEnumerator FadeInInCoroutine() {
        Mng_Audios.instance.OneShotAudio("Sounds/40_Play/Enemies/protector_on", true);

		// wait to be under the earth
		skeletonProtector.transform.localPosition = new Vector3(0, 0, skeletonProtector.transform.localPosition.z + 1000);
		//--------------------------------------------------------------
		// Effects
		float AppearTime = CVEnemies.EnemiesAppearTime_Ship;

		float TmpSize = CVEnemies.EnemiesAppearStartingSizeRate;
		// Both rates are per second, so size and colour reach their targets after AppearTime; for
		// example, a start size of 0.5 over 1 s grows 0.5 per second.
		float EnlargingSpeed = (1 - TmpSize) / AppearTime;

		float TmpColor = CVEnemies.EnemiesAppearStartingColorRate;
		float ColorSpeed = (CVEnemies.EnemiesAppearFinalColorRate - TmpColor) / AppearTime;

		// A zero or negative growth rate would never let the size reach 1, so it is replaced by 1.
		if (EnlargingSpeed <= 0) EnlargingSpeed = 1;
		//--------------------------------------------------------------
		ChangeSkeletonRGBA(0);
		while (true) {
			// Growth pauses outside GameState.Play, but the loop still polls every fixed step.
			if (GameManager.gameState == GameState.Play) {
				TmpSize += EnlargingSpeed * Time.deltaTime;
				skeletonProtector.transform.localScale = TmpSize * Vector3.one;

				TmpColor += ColorSpeed * Time.deltaTime;
				ChangeSkeletonRGBA(TmpColor);
			}
			if (TmpSize >= 1.0f) {
				ChangeSkeletonRGBA(1);

				skeletonProtector.transform.localScale = Vector3.one;
				//----------------------------------------------------------
				// collider
                if (collider != null) collider.enabled = true;
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		//--------------------------------------------------------------------------
		// put back above earth
		skeletonProtector.transform.localPosition = new Vector3(0, 0, skeletonProtector.transform.localPosition.z - 1000);

		// The start delay is measured in Mng_Timer.PlayTime rather than with WaitForSeconds.
		float NextTime = Mng_Timer.PlayTime + CVEnemies.EnemyShield_StartingDelayTime;
		while (true) {
			if (Mng_Timer.PlayTime >= NextTime) break;
			yield return new WaitForFixedUpdate();
		}
		//--------------------------------------------------------------------------
		// Start Protector
		skeletonProtector.state.ClearTrack(0);
		skeletonProtector.state.SetAnimation(0, "protecter_start", false);
		skeletonProtector.state.AddAnimation(0, "protecter_idle", true, 0);
		//--------------------------------------------------------------------------
		if (Mng_Controller.SelectedSATIType != SatisfactionType.Ink3) { 
			// Start Shield
			skeletonShield.transform.localScale = Vector3.one * CVEnemies.EnemyShield_SizeRate;
			ShieldCollider.enabled = true;

			skeletonShield.state.ClearTrack(0);
			skeletonShield.state.SetAnimation(0, "shield_start", false);
	
			ShieldCollider.transform.localScale = Vector3.zero;

			float Delay = skeletonShield.state.GetCurrent(0).EndTime;
            iTween.ScaleTo(ShieldCollider.gameObject, iTween.Hash("scale", Vector3.one * CVEnemies.EnemyShield_SizeRate, "time", Delay, "easeType", iTween.EaseType.easeOutElastic));

			skeletonShield.state.AddAnimation(0, "shield_idle", true, 0);

			NextTime = Mng_Timer.PlayTime + Delay;
			while (true) {
				if (Mng_Timer.PlayTime >= NextTime) break;
				yield return new WaitForFixedUpdate();
			}
		}
		else {
			// Under Ink3 the shield never opens and the protector plays its die animation, yet
			// State still reaches 1; OnDamage then drops health straight to 0 on the first hit.
			float Delay = skeletonProtector.state.GetCurrent(0).EndTime;
			yield return new WaitForSeconds(Delay);
			
			skeletonProtector.state.ClearTrack(0);
			skeletonProtector.state.SetAnimation(0, "protecter_die", false);
			skeletonProtector.state.AddAnimation(0, "protecter_die_idle", true, 0);

            Mng_Audios.instance.OneShotAudio("Sounds/40_Play/Enemies/protector_off", true);
		}
        //--------------------------------------------------------------------------
        State = 1;
	}

	public void TurnOff() {
        // Only a ready shield (State 1) turns off, and setting State 2 first makes later calls and
        // hits do nothing.
        if (State == 0 || State == 2) return;
        else State = 2;
		//--------------------------------------------------
		if (collider != null) collider.enabled = false;
		//--------------------------------------------------
		Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[] { "Sounds/40_Play/Enemies/protector_boom_", UnityEngine.Random.Range(0, 3).ToString() }), true);

		float Delay = 0.0f;

		skeletonProtector.state.ClearTrack(0);
		skeletonProtector.state.SetAnimation(0, "shield_explo", false);
		Delay += skeletonProtector.state.GetCurrent(0).EndTime;

		skeletonShield.transform.localScale = Vector3.zero;

		ShieldCollider.transform.localScale = Vector3.zero;
		// The shield collider is shrunk to zero and moved far along z before the object is
		// destroyed.
		ShieldCollider.transform.localPosition = new Vector3(0, 0, 10000);

		// Destruction waits for the length of shield_explo, measured in PlayTime.
		StartCoroutine(TurnOffShieldInCoroutine(Delay));
	}
		
	private IEnumerator TurnOffShieldInCoroutine(float DelayTime) {
		float NextTime = Mng_Timer.PlayTime + DelayTime;
		while (true) {
			if (Mng_Timer.PlayTime >= NextTime) break;
			yield return new WaitForFixedUpdate();
		}
		
		Destroy(gameObject);
	}

	private void ChangeSkeletonRGBA(float TmpValue) {
		// R, G and B share one value, so 0 draws the protector black and 1 at full colour; alpha
		// stays 1.
		skeletonProtector.skeleton.R = TmpValue;
		skeletonProtector.skeleton.G = TmpValue;
		skeletonProtector.skeleton.B = TmpValue;
		skeletonProtector.skeleton.A = 1f;
	}

	//==================================================================
	public void OnDamage(float TmpDamage) {
        if (State == 0 || State == 2) return;

		// Health already at zero is ignored, so the destroy score is added only once.
		if (HealthCurrent <= 0) return;

		HealthCurrent -= TmpDamage;

        // Under Ink3, any hit breaks the shield outright.
        if (Mng_Controller.SelectedSATIType == SatisfactionType.Ink3) HealthCurrent = 0;

		if (HealthCurrent <= 0) {
			HealthCurrent = 0;
			//------------------------------------------------------
			Mng_Score.instance.AddDestroyScore(CVEnemiesAbilities.ScoreEnemyShield, EnemiesType.None);
		}
		
		RenewPrgHealth();

		if (HealthCurrent <= 0) TurnOff();
		else {
			Mng_Audios.instance.OneShotAudio(Mng_Text.CombineString(new string[] { "Sounds/40_Play/Enemies/protector_hit_", UnityEngine.Random.Range(0, 3).ToString() }), true);
			skeletonProtector.state.ClearTrack(0);
			skeletonProtector.state.SetAnimation(0, "protecter_hit", false);
			skeletonProtector.state.AddAnimation(0, "protecter_idle", true, 0);
		}
	}

	private void RenewPrgHealth() {
		if (HealthCurrent > 0) {
			Prg_Health.gameObject.SetActive(true);

			// The bar shows the remaining fraction, for example 30 of 120 shows 0.25, and it is
			// hidden at zero.
			Prg_Health.Value = HealthCurrent / HealthTotal;
		}
		else {
			Prg_Health.gameObject.SetActive(false);
		}
	}
} 
