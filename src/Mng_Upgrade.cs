using UnityEngine;

/// <summary>
/// The gold upgrades of the earth, a SATI and a mini-SATI: each pays the level's price (Mng_Price)
/// through the wallet, raises the level and saves, and answers whether it happened. Short of gold, it
/// asks the calling object's box whether to open the gold shop (its OpenGoldChargingPage).
/// </summary>
public class Mng_Upgrade : MonoBehaviour
{
	private static Mng_Upgrade s_Instance = null;
	public static Mng_Upgrade Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Upgrade)) as Mng_Upgrade;
			}
			return s_Instance;
		}
	}

	public const int EarthMaxLevel = 39;
	public const int SATIMaxLevel = 39;
	public const int MiniSATIMaxLevel = 4;

	public bool EarthUpgrade(GameObject callbackObject)
	{
		int level = GameData.userinfo.EarthLevel.get();
		if (level >= EarthMaxLevel)
			return false;

		if (!Pay(Mng_Price.EarthPriceValue(level), callbackObject))
			return false;

		GameData.userinfo.EarthLevel.Add(1);
		GameData.SaveGameData();
		return true;
	}

	/// <summary>
	/// Upgrades the owned SATI of the type; false when none is owned or it is at the top level.
	/// </summary>
	public bool SATIUpgrade(GameObject callbackObject, int satiType)
	{
		for (int i = 0; i < GameData.satis.Count; i++)
		{
			SATI sati = GameData.satis[i];
			if (sati.Type.get() != satiType)
				continue;

			if (sati.Level.get() >= SATIMaxLevel)
				return false;

			if (!Pay(Mng_Price.SATIPriceValue(i), callbackObject))
				return false;

			sati.Level.Add(1);
			GameData.SaveGameData();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Upgrades the mini-SATI at index of GameData.pets; false at the top level.
	/// </summary>
	public bool PetUpgrade(GameObject callbackObject, int petIndex)
	{
		Pet pet = GameData.pets[petIndex];
		if (pet.Level.get() >= MiniSATIMaxLevel)
			return false;

		if (!Pay(Mng_Price.MiniSATIPriceValue(petIndex, pet.GetClass()), callbackObject))
			return false;

		pet.Level.Add(1);
		GameData.SaveGameData();
		return true;
	}

	/// <summary>
	/// Takes the gold when there is enough; otherwise offers the gold shop to the calling box.
	/// </summary>
	bool Pay(int price, GameObject callbackObject)
	{
		if (GameData.userinfo.Gold.get() < price)
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
			if (Mng_MessageBox.instance != null)
			{
				Mng_MessageBox.instance.CreateMessageBox_YesNo(new Vector3(0f, 0f, callbackObject.transform.position.z - 10f), Localization.instance.Get("noGold"), callbackObject, "OpenGoldChargingPage", (int)MessageCode.GoToShop_Gold);
			}
			return false;
		}

		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		if (Mng_Wallet.Instance != null)
		{
			Mng_Wallet.Instance.ConsumeGold(price);
		}
		else
		{
			GameData.userinfo.Gold.Add(-price);
		}
		AnalyticsManager.Event_SpendGold("Upgrade", price);
		return true;
	}
}
