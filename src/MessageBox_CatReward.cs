/*
 * Shows a cat popup with two modes that share readyReward. ShowTimer shows a countdown until the
 * cat returns and clears readyReward, which lets FixedUpdate tick. When the remaining time stops
 * being negative, FixedUpdate rolls gold or cash and calls Init, which switches to the reward
 * view. Refresh then computes the amount and calls GetReward, so the reward is granted as soon as
 * it is shown. Init can also be called directly for a known cat and reward kind.
 */
using UnityEngine;

public class MessageBox_CatReward : MessageBoxParent
{
	public SpriteText Fnt_Title;
	public SpriteText Fnt_BtnTxt;
	public GameObject Go_Reward;
	public GameObject Go_Timer;

	public PackedSprite Ps_Cat;
	public GameObject Reward_Gold;
	public GameObject Reward_Cash;
	public SpriteText Fnt_Timer;

	private int CurrentCatIndex;
	private SInt reward = new SInt();
	private SInt CatIndex = new SInt();
	private bool readyReward = true;
	/// <summary>
	/// Starts at 1 so the first tick after ShowTimer updates the label at once.
	/// </summary>
	private float DeltaTime = 1f;

	public void ShowTimer()
	{
		Show(this, BoxSize.Short);
		Go_Timer.SetActive(true);
		Go_Reward.SetActive(false);

		Fnt_Title.Text = Localization.instance.Get("UICatRewardWait");
		Fnt_BtnTxt.Text = Localization.instance.Get("UINotCompleteCat");

		CurrentCatIndex = GameData.AvailableCatIndex;

		// A negative cat index is forced to 0 and saved under "CAT" so the sprite and table
		// lookups stay in range.
		if (CurrentCatIndex < 0)
		{
			// 예외처리로 강제세팅 
			PlayerPrefs.SetInt("CAT", 0);
			CurrentCatIndex = 0;
		}
		
		Ps_Cat.PlayAnim(CurrentCatIndex);

		GameData.CheckAvailableCatTimer();

		readyReward = false;
	}

	/// <summary>
	/// The new modifier hides a FixedUpdate of the same name in the parent; this one does work only
	/// while readyReward is false.
	/// </summary>
	private new void FixedUpdate()
	{
		if (readyReward) return;

		if (CurrentCatIndex >= 0)
		{
			if (GameData.GetRaminTimeOfCat < 0)
			{
				DeltaTime += Time.deltaTime;
				if (DeltaTime >= 1f)
				{
					DeltaTime = 0f;

					System.TimeSpan t = GameData.userinfo.CatReturnTime - GameData.GetCurrentServerTime;

					try
					{
						int hour = t.Hours;
						int min = t.Minutes;
						int sec = t.Seconds;

						string clock = string.Empty;

						// Only the Hours component is used, so whole days are dropped; e.g. 1 h 5
						// min 3 s shows "1:05:03", 5 min 3 s shows "05:03", and 3 s shows "00:03".
						if (hour > 0)
						{
							clock = string.Format("{0:D1}:{1:D2}:{2:D2}", hour, min, sec);
						}
						else if (hour == 0 && min > 0)
						{
							clock = string.Format("{0:D2}:{1:D2}", min, sec);
						}
						else
						{
							clock = string.Format("00:{0:D2}", sec);
						}

						Fnt_Timer.Text = clock;
					}
					catch
					{
						//ignore
					}
				}
			}
			else
			{
				// readyReward is set first so this branch runs once.
				this.readyReward = true;

				bool isGold = true;
				// Range(1, 100) yields 1 to 99; a roll at or below column 3 of the cat's row gives
				// gold.
				int rand = UnityEngine.Random.Range(1, 100);
				if (rand <= CV.CatRewardInfo[CurrentCatIndex, 3])
				{
					isGold = true;
				}
				else
				{
					isGold = false;
				}
				
				Init(CurrentCatIndex, isGold);
			}
		}
	}

	public void Init(int catIndex, bool TrueIsGoldFalseIsCash)
	{
		readyReward = true;
		Go_Timer.SetActive(false);
		Go_Reward.SetActive(true);

		Fnt_Title.Text = Localization.instance.Get("UICatReward");
		Fnt_BtnTxt.Text = Localization.instance.Get("UIThanksCat");

		CatIndex.set(catIndex);

		if (TrueIsGoldFalseIsCash)
		{
			Refresh(catIndex, 1);
		}
		else
		{
			Refresh(catIndex, 0);
		}

		Show(this, BoxSize.Short);
	}

	private void Refresh(int index, int flag)
	{
		Ps_Cat.PlayAnim(index);

		GameObject obj = Reward_Gold;

		switch (flag)
		{
		case 0:
			Reward_Gold.SetActive(false);
			Reward_Cash.SetActive(true);
			obj = Reward_Cash;
			break;
		case 1:
			Reward_Gold.SetActive(true);
			Reward_Cash.SetActive(false);
			obj = Reward_Gold;
			break;
		}

		SpriteText[] fnts = obj.GetComponentsInChildren<SpriteText>();

		if (fnts != null)
		{
			for (int i = 0; i < fnts.Length; i++)
			{
				// Only child labels whose second underscore-separated name part is "Count" get the
				// amount, and the amount is drawn only when such a label exists.
				if (fnts[i].name.Split('_')[1].Equals("Count"))
				{
					this.reward.set(Reward(index, flag));
					fnts[i].Text = this.reward.get().ToString();
				}
			}
		}

		GetReward();
	}

	private int Reward(int catIndex, int flag)
	{
		int count = 0;

		if (flag == 1)
		{
			// Gold is drawn between columns 0 and 1 of the row, with the int upper bound excluded;
			// cash is the fixed value in column 2.
			count = UnityEngine.Random.Range(CV.CatRewardInfo[catIndex, 0], CV.CatRewardInfo[catIndex, 1]);
		}
		else
		{
			count = CV.CatRewardInfo[catIndex, 2];
		}

		return count;
	}

	private void GetReward()
	{
		if (readyReward)
		{
			int eGoldReward = 0;
			int eCashReward = 0;

			// 캐시 CV.CatRewardInfo[7, 2]
			if (this.reward.get() <= CV.CatRewardInfo[7, 2])
			{
				if (Mng_Wallet.Instance != null)
				{
					Mng_Wallet.Instance.GetCash(reward.get(), true);
				}
				eCashReward = reward.get();
				AnalyticsManager.Event_GetCash("Cat Reward", reward.get());
			}
			else
			{
				if (Mng_Wallet.Instance != null)
				{
					Mng_Wallet.Instance.GetGold(reward.get(), eTpoint: 0, bAddSeed: true);
				}
				AnalyticsManager.Event_GetGold("Cat Reward", reward.get());

				string strName = string.Format("CAT{0}", CatIndex.get());
				string englishTitle = Localization.instance.Get(strName);

				AnalyticsManager.Event_GetCatReward(englishTitle);

				eGoldReward = reward.get();
			}

			// After granting, the cat's return time is reset, the cat check restarts on the menu
			// level, and notification 1 is cleared.
			if (Mng_Cat.Instance != null)
			{
				Mng_Cat.Instance.SetCatReturnTime(CatIndex.get());
			}
			else
			{
				GameData.SetCatRuturnTime(CatIndex.get());
			}

			if (Mng_CheckNotification.Instance != null)
			{
				if (Application.loadedLevel == (int)eStageLevel.Menu)
				{
					Mng_CheckNotification.Instance.StartCatCheck();
				}

				Mng_CheckNotification.Instance.UnNotification(1);
			}
		}
	}

	private void Click_BtnDie()
	{
		if (BackButtonManager.Instance != null)
		{
			// Removes this popup from the back-button stack before closing.
			BackButtonManager.Instance.RemoveFinalStack(this.gameObject);
		}

		Off();		
	}

	public override void DieListener()
	{
		// Closing renews the wallet display and clears the cat manager's ready-reward state.
		if (Mng_Wallet.Instance != null)
		{
			Mng_Wallet.Instance.RenewGoldCash();
		}

		if (Mng_Cat.Instance != null)
		{
			Mng_Cat.Instance.SetReadyRewardState(false);
		}

		/// 팝업을 사라지고 다시 DIe를 여러번 호출되는 부분을 막음.
		Destroy(gameObject);
	}
}
