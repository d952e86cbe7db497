using UnityEngine;

/// <summary>
/// An item that a killed fruit drops for the SATI to eat (Spawner_Enemies' Pf_EatingItem): a seed.
/// After EatTime on the field the SATI has eaten it: it adds to the play's harvest (Mng_Score's
/// GettingSeed) with the share that the team's gold pets add, which the result takes back out to show
/// as bonus gold.
/// </summary>
public class EatingItem : MonoBehaviour
{
	public const float EatTime = 1f;	// 떨어진 씨앗을 먹기까지의 시간
	public const int Seed = 1;			// 씨앗 하나의 골드

	float TimeOnField;

	void Update()
	{
		TimeOnField += Time.deltaTime;
		if(TimeOnField < EatTime)
			return;

		Mng_Score.instance.GettingSeed += Seed * (1f + Spawner_Enemies.instance.BonusGoldRateByAbilities);
		Mng_Score.instance.RenewSeedUI();
		Destroy(gameObject);
	}

	/// <summary>
	/// Takes the item off the field without its being eaten.
	/// </summary>
	public void OffActive()
	{
		gameObject.SetActive(false);
	}
}
