/*
 * Shows a popup that either sells ad removal or offers one random reward for watching an ad. Init
 * chooses the mode. In reward mode, Refresh calls GetRewardState once, keeps the choice in
 * RewardState and its amount in ShowItemCount, and fills in the item sprite and labels. After the
 * ad, Callback_EndMotion swaps in the get-reward button, and GetReward grants what Refresh
 * displayed by reading those same two fields. Init blocks the back button and DieListener releases
 * it, so the two must stay paired.
 */
using System;
using UnityEngine;

public class MessageBox_Advertise : MessageBoxParent
{
	public GameObject Go_Advertise;
	public PackedSprite Ps_Item;
	public SpriteText Fnt_Count;
	public SpriteText Fnt_ItemName;
	public SpriteText Fnt_Title;
	public SpriteText Fnt_Note;
	public GameObject Go_SelectCancelBtns;
	public GameObject Go_GetRewardBtn;
	public GameObject Go_Reward;

	private SInt ShowItemCount = new SInt();
	private SelectedReward RewardState;

	public GameObject Go_RemoveAd;
	public SpriteText Fnt_RemoveAdPrice;

	public void Init(bool IsShowRemoveAd)
	{
		// The back button stays blocked while this popup is open; DieListener lifts the block.
		if (BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.SetBlockState(true);
		}

		Setting.GoAdvertiseCount = 0;

		// In remove-ad mode the reward panel is hidden and the price label takes the store's price
		// string; RewardState is never drawn in this mode.
		if (IsShowRemoveAd)
		{
			this.Go_Advertise.SetActive(false);
			this.Go_RemoveAd.SetActive(true);
			Fnt_RemoveAdPrice.Text = StoreKitBilling.GetProductInfo(StoreItemID.TestGem10).Price;
		}
		else
		{
			this.Go_RemoveAd.SetActive(false);
			// Reward mode starts with the select/cancel buttons; Callback_EndMotion later swaps
			// them for the get-reward button.
			this.Go_SelectCancelBtns.SetActive(true);
			this.Go_GetRewardBtn.SetActive(false);
			Refresh();
		}

		Show(this, BoxSize.Half);
		Anim_Show();
	}

	private void Refresh()
	{
		this.Fnt_Title.Text = Localization.instance.Get("UIShowAdvertise");
		this.Fnt_Note.Text = Localization.instance.Get("UIShowAdvertiseNote");

		// The reward is drawn here once per popup, and GetReward relies on this stored value, so
		// drawing again before granting would change what the player receives.
		this.RewardState = GetRewardState();

		int itemSpriteIndex = 0;
		int itemCount = 0;
		// These three rewards have no level-based amount: GemSeed is fixed at 1 below, and None
		// and ShakeSpeedUp keep 0.
		if (RewardState != SelectedReward.None && RewardState != SelectedReward.GemSeed && RewardState != SelectedReward.ShakeSpeedUp)
		{
			itemCount = CV.GetLevelOfAdvertise(RewardState, GameData.userinfo.Level.get());
		}
		string itemName = string.Empty;

		switch (RewardState)
		{
		case SelectedReward.None:
			break;
		case SelectedReward.GemSeed:
			/// 원석
			itemSpriteIndex = 0;
			itemCount = 1;
			itemName = "UIGemSeed";
			break;
		case SelectedReward.Seed:
			/// 씨앗
			itemSpriteIndex = 1;
			itemName = "UIGoldenSeed";
			break;
		case SelectedReward.BombItems:
			/// 폭탄 뽑기권
			itemSpriteIndex = 2;
			itemName = "UICapsule1";
			break;
		case SelectedReward.RevivalItems:
			/// 심폐소생술 뽑기권
			itemSpriteIndex = 3;
			itemName = "UICapsule2";
			break;
		case SelectedReward.ChanceItems:
			/// 찬스 뽑기권
			itemSpriteIndex = 4;
			itemName = "UICapsule0";
			break;
		case SelectedReward.Cube:
			/// 큐브
			switch (itemCount)
			{
			case 0:
				itemSpriteIndex = 5;
				itemName = "UIBronzeCube";
				break;
			case 1:
				itemSpriteIndex = 6;
				itemName = "UISilverCube";
				break;
			case 2:
				itemSpriteIndex = 7;
				itemName = "UIGoldenCube";
				break;
			}

			break;
		case SelectedReward.NormalTicket:
			itemSpriteIndex = 8;
			itemName = "UIEnterNormalCapsule";
			break;
		case SelectedReward.ShakeSpeedUp:
			itemSpriteIndex = 9;
			itemName = string.Empty;
			break;
		}

		// With an empty name (None, ShakeSpeedUp or an unmatched cube tier) the item name label
		// keeps its previous text.
		if (!string.IsNullOrEmpty(itemName))
		{
			this.Fnt_ItemName.Text = Localization.instance.Get(itemName);
		}

		this.Ps_Item.PlayAnim(itemSpriteIndex);

		string showcount = string.Empty;
		// Cube amounts are tiers, so no count is shown for them; other rewards show e.g. "x500"
		// for a count of 500, and nothing for 0.
		if (itemCount > 0 && RewardState != SelectedReward.Cube)
		{
			showcount = string.Format("x{0}", itemCount);
		}

		this.Fnt_Count.Text = showcount;
		// GetReward reads this stored amount rather than recomputing it.
		this.ShowItemCount.set(itemCount);
	}

	private void Show()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		// The ad is requested with no transform and the tag "FreeRandomItem".
		if (Mng_Advertise.Instance != null)
		{
			Mng_Advertise.Instance.ShowAd(null, "FreeRandomItem");
		}
	}

	private void DontShow()
	{
		Off();
	}

	public void Callback_EndMotion()
	{
		Fnt_Title.Text = Localization.instance.Get("UIShowAdvertiseComplete");
		Fnt_Note.Text = string.Empty;
		Go_Reward.transform.localPosition = new Vector3(0, 40, 0);
		Go_SelectCancelBtns.SetActive(false);
		Go_GetRewardBtn.SetActive(true);
	}

	private void GetReward()
	{
		// For Cube, getCount holds the tier set in Refresh, so it selects the cube grade instead
		// of adding a quantity.
		int getCount = this.ShowItemCount.get();
		bool reward = true;

		switch (RewardState)
		{
		case SelectedReward.None:
			break;
		case SelectedReward.GemSeed:
			/// 원석
			if (Mng_Reward.Instance != null)
			{
				// The gem reward is handed to Mng_Reward rather than added here.
				Mng_Reward.Instance.ShowFreeGemDelay(false);
			}
			break;
		case SelectedReward.Seed:
			/// 씨앗
			if (Mng_Wallet.Instance != null)
			{
				Mng_Wallet.Instance.GetGold(getCount, eTpoint: 0, bAddSeed: true);
				Mng_Wallet.Instance.RenewGold();
			}
			break;
		case SelectedReward.BombItems:
			/// 폭탄 뽑기권
			GameData.items.BoomItemCount.Add(getCount);
			GameData.SaveGameData();
			break;
		case SelectedReward.RevivalItems:
			/// 심폐소생술 뽑기권
			GameData.items.RevivalItemCount.Add(getCount);
			GameData.SaveGameData();
			break;
		case SelectedReward.ChanceItems:
			/// 찬스 뽑기권
			GameData.items.RandomItemCupon.Add(getCount);
			GameData.SaveGameData();
			break;
		case SelectedReward.Cube:
			/// 큐브
			if (Mng_Cube.Instance != null)
			{
				switch (getCount)
				{
				case 0:
					Mng_Cube.Instance.Create(CV.CUBE.BRONZE);
					break;
				case 1:
					Mng_Cube.Instance.Create(CV.CUBE.SILVER);
					break;
				case 2:
					Mng_Cube.Instance.Create(CV.CUBE.GOLD);
					break;
				}
			}

			// Cube is the only case that leaves the popup open: reward is false, so Off is not
			// called below.
			reward = false;
			break;
		case SelectedReward.NormalTicket:
			GameData.items.NormalCapsuleCupon.Add(getCount);
			GameData.SaveGameData();
			// The normal ticket also raises the coupon notice flag and asks the stage and
			// user-info managers to refresh.
			GameData.CuponNotiOn = 1;

			if (Mng_Stage.Instance != null)
			{
				Mng_Stage.Instance.NewCuponSetting();
			}

			if (Mng_LoaduserInfo.Instance != null)
			{
				Mng_LoaduserInfo.Instance.CheckMiniSATIOpen();
			}
			break;
		case SelectedReward.ShakeSpeedUp:
			break;
		}

		// None and ShakeSpeedUp grant nothing but still close the popup.
		if (reward)
		{
			Off();
		}
	}

	private SelectedReward GetRewardState()
	{
		// Picks one reward: GemSeed when the stored ad time has passed, otherwise Seed for
		// low-gold players, then a missing capsule, then Cube or NormalTicket.
		SelectedReward rewardState = SelectedReward.None;

		DateTime openTime = GameData.GetCurrentServerTime;

		// Without a stored "AdcolonyOpenTime", openTime is the server time read just above, so the
		// gap below is measured against that reading.
		if (!string.IsNullOrEmpty(PlayerPrefs.GetString("AdcolonyOpenTime", string.Empty)))
		{
			openTime = Mng_Reward.Instance.LoadTimePlayerprefs("AdcolonyOpenTime");
		}

		double time = (GameData.GetCurrentServerTime - openTime).TotalSeconds;

		// A negative gap means the stored time is still ahead of the server time.
		if (time < 0)
		{
			/// 설정된 시간보다 이전시에만 보상 재지급함. 
			int seedGold = CV.GetLevelOfAdvertise(SelectedReward.Seed, GameData.userinfo.Level.get());

			// Players whose gold is at most 1.5 times the level's seed amount get seeds; e.g. a
			// seed amount of 200 gives a limit of 300, so 250 gold gets Seed and 400 does not.
			if (seedGold * 1.5f >= GameData.userinfo.Gold.get())
			{
				rewardState = SelectedReward.Seed;
			}else{
				int trial = 3;
				bool FixedItem = false;
				// Tries up to eight times (trial 3 through 10) to give a capsule the player has
				// unlocked but currently has none of: 0 to 32 the bomb, 33 to 65 the revival, 66 to
				// 99 the chance capsule.
				while (trial <= 10 && !FixedItem)
				{
					int itemIndex = UnityEngine.Random.Range(0, 100);
					if (itemIndex < 33)
					{
						if (GameData.tutorial.GetItem_BombCapsule > 0 && GameData.items.BoomItemCount.get() == 0)
						{
							rewardState = SelectedReward.BombItems;
							FixedItem = true;
							break;
						}
					}
					else if (itemIndex < 66)
					{
						if (GameData.tutorial.GetItem_RevivalCapsule > 0 && GameData.items.RevivalItemCount.get() == 0)
						{
							rewardState = SelectedReward.RevivalItems;
							FixedItem = true;
							break;
						}
					}
					else if (itemIndex >= 66)
					{
						if (GameData.tutorial.GetItem_RandomCapsule > 0 && GameData.items.RandomItemCupon.get() == 0)
						{
							rewardState = SelectedReward.ChanceItems;
							FixedItem = true;
							break;
						}
					}

					trial += 1;
				}

				if (FixedItem == false)
				{
					// Random.Range with ints excludes 100, so 0 to 60 covers 61 of 100 values:
					// about 61% Cube and 39% NormalTicket.
					int itemIndex = UnityEngine.Random.Range(0, 100);
					if (itemIndex <= 60)
					{
						rewardState = SelectedReward.Cube;
					}
					else
					{
						rewardState = SelectedReward.NormalTicket;
					}
				}
			}
		}
		else
		{
			rewardState = SelectedReward.GemSeed;
		}

		return rewardState;
	}

	private void RemoveAdvertise()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		int result = StoreKitBilling.BeginPurchase(StoreItemID.TestGem10);

		// Only the request-accepted result is handled: a confirmation box is shown and the server
		// block is ended; any other result does nothing more here.
		if (result == (int)IErrorConst.ENetResult.NetIAPPurchaseRequestOK)
		{
			if (Mng_MessageBox.instance != null)
			{
				Mng_MessageBox.instance.CreateMessageBox_Yes(new Vector3(0f, 0f, -120), Localization.instance.Get("YouWillBeDead_Purchase"));
			}

			if (Mng_Server.Instance != null)
			{
				Mng_Server.Instance.BlockEnd();
			}
		}
	}

	private void RemoveAd_Die()
	{
		// Stores 0 under "DontShowRemoveAdvertise" before closing.
		PlayerPrefs.SetInt("DontShowRemoveAdvertise", 0);
		Off();
	}

	public override void DieListener()
	{
		// Closing lets the message box stack show its next queued popup and lifts the back-button
		// block set in Init.
		if (Mng_MessageBoxStack.Instance != null) Mng_MessageBoxStack.Instance.ShowNextPopup(true);
		if (BackButtonManager.Instance != null) BackButtonManager.Instance.SetBlockState(false);

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
		}
	}
}
