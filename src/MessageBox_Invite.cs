/*
 * Shows the friend-invite box in one of two modes that share a single action button. InviteInit
 * explains the rewards and points the button at InviteOpen, which sends a Facebook app request.
 * InviteReward displays and grants battery, gold and the one-time cash bonus for newly counted
 * invites, and points the button at Click_Die. CV.InviteReward holds the per-friend battery, the
 * per-friend gold and the cash bonus at indices 0, 1 and 2, and the InviteBonusCash flag decides
 * whether the ten-invite bonus is still open.
 */
using UnityEngine;

/// <summary>
/// 페이스북 친구 초대 안내 및 초대 보상 지급
/// </summary>
public class MessageBox_Invite : MessageBoxParent
{
    public GameObject Go_RewardItems;
    public GameObject Go_GemSeed;
    public GameObject Go_Battery;
    public GameObject Go_GoldenSeed;
    public SpriteText Fnt_FriendInviteCount;
    public SpriteText Fnt_TodayInviteCount;
    public GameObject Go_InviteInitMsg;
    public SpriteText Fnt_BatteryCount;
    public SpriteText Fnt_GoldCount;
    public SpriteText Fnt_CashCount;
    public SpriteText Fnt_Friends0;
    public SpriteText Fnt_Friends1;
    public SpriteText Fnt_FriendsMent0;
    public SpriteText Fnt_FriendsMent1;
    public UIButton Btn_Action;
    public SpriteText Fnt_Title;
    public SpriteText Fnt_Ment;

    /// <summary>
    /// The button calls methods on this component; the method name is switched per mode.
    /// </summary>
    private void Awake()
    {
        Btn_Action.scriptWithMethodToInvoke = this;
    }

    public void InviteInit()
    {
        Go_InviteInitMsg.SetActive(true);
        Go_RewardItems.SetActive(false);
        Btn_Action.methodToInvoke = "InviteOpen";
        Btn_Action.Text = Localization.instance.Get("UIInviteNow");
        CommonRefresh();
        Fnt_Title.Text = Localization.instance.Get("UIInvitedFriendTitle");
        int[] CV_InviteReward = CV.InviteReward;
        Fnt_BatteryCount.Text = string.Format("x{0}", CV_InviteReward[0]);
        Fnt_GoldCount.Text = string.Format("x{0}", CV_InviteReward[1]);
        Fnt_CashCount.Text = string.Format("x{0}", CV_InviteReward[2]);
        // The first line describes the per-friend rewards at 1 friend, the second the cash bonus
        // at 10 friends.
        Fnt_Friends0.Text = string.Format(Localization.instance.Get("UIFriendsCount"), 1);
        Fnt_Friends1.Text = string.Format(Localization.instance.Get("UIFriendsCount"), 10);
        Fnt_FriendsMent0.Text = string.Format(Localization.instance.Get("UIInviteFriends1Ment"), CV_InviteReward[0], CV_InviteReward[1]);
        Fnt_FriendsMent1.Text = string.Format(Localization.instance.Get("UIInviteFriends10Ment"), CV_InviteReward[2]);
        base.Show(this, BoxSize.Half);
        Anim_Show();
    }
    /// <summary>
    /// newCount is the number of newly credited invites, and MyCount is the total including them.
    /// While the bonus is unclaimed, gold is paid only for invites up to the tenth. For example,
    /// MyCount 12 and newCount 5 means an earlier total of 7, so Count = 10 - 7 = 3. Below 10,
    /// every new invite earns gold.
    /// </summary>
    public void InviteReward(int newCount)
    {
        Go_InviteInitMsg.SetActive(false);
        Go_RewardItems.SetActive(true);
        Btn_Action.methodToInvoke = "Click_Die";
        Btn_Action.Text = Localization.instance.Get("UIShowAdvertiseGetReward");
        CommonRefresh();
        Fnt_Title.Text = Localization.instance.Get("UIInvitedRewardTitle");
        int MyCount = GameData.userinfo.InviteCount.get();
        int DrawCount = 10;
        Fnt_FriendInviteCount.Text = string.Format(Localization.instance.Get("UIFriendsInviteCount"), newCount);
        Fnt_TodayInviteCount.Text = string.Empty;
        // A non-zero flag means the cash bonus was already paid, so only battery is granted.
        if (GameData.userinfo.InviteBonusCash.get() == 0)
        {
            bool OneTime = false;
            int Count = newCount;
            if (MyCount >= DrawCount)
            {
                Go_GemSeed.transform.localPosition = new Vector3(-150, 50, -5);
                OneTime = true;
                SpriteText fnt = GetFont(Go_GemSeed);
                if (fnt != null)
                {
                    fnt.Text = string.Format("x{0}", CV.InviteReward[2]);
                }

                Count = DrawCount - (MyCount - newCount);
            }
            else
            {
                Go_GemSeed.SetActive(false);
            }

            // With the bonus, three icons sit at -150, 0 and 150; without it, two sit at -100 and
            // 100.
            if (OneTime)
            {
                Go_GoldenSeed.transform.localPosition = new Vector3(0, 50, -5);
                Go_Battery.transform.localPosition = new Vector3(150, 50, -5);
                Fnt_TodayInviteCount.Text = string.Format(Localization.instance.Get("UITodayInviteCount"), DrawCount, DrawCount);
            }
            else
            {
                Go_GoldenSeed.transform.localPosition = new Vector3(-100, 50, -5);
                Go_Battery.transform.localPosition = new Vector3(100, 50, -5);
                Fnt_TodayInviteCount.Text = string.Format(Localization.instance.Get("UITodayInviteCount"), MyCount, DrawCount);
            }
            // A Count of zero or less hides the gold icon and moves the cash and battery icons to
            // -100 and 100.
            if (Count > 0)
            {
                SpriteText fnt = GetFont(Go_GoldenSeed);
                if (fnt != null)
                {
                    fnt.Text = string.Format("x{0}", CV.InviteReward[1] * Count);
                }
            }
            else
            {
                Go_GemSeed.transform.localPosition = new Vector3(-100, 50, -5);
                Go_Battery.transform.localPosition = new Vector3(100, 50, -5);
                Go_GoldenSeed.SetActive(false);
            }
            // Battery is paid for every new invite; only the gold is capped.
            GetReward(newCount * CV.InviteReward[0], Count * CV.InviteReward[1], OneTime);
        }
        else
        {
            Go_GemSeed.SetActive(false);
            Go_GoldenSeed.SetActive(false);
            Go_Battery.transform.localPosition = new Vector3(0, 50, -5);
            GetReward(newCount * CV.InviteReward[0]);
        }
        // The battery amount is shown in both branches.
        SpriteText fnt0 = GetFont(Go_Battery);
        if (fnt0 != null)
        {
            fnt0.Text = string.Format("x{0}", CV.InviteReward[0] * newCount);
        }
        base.Show(this, BoxSize.Half);
        Anim_Show();
    }
    void CommonRefresh()
    {
        Fnt_Ment.Text = string.Format(Localization.instance.Get("UIInviteMent"), 10, 7);
    }
    /// <summary>
    /// Marks the bonus as claimed before paying the cash, so later calls take the battery-only
    /// path. Gold is added only when the amount is positive.
    /// </summary>
    void GetReward(int getBattery, int getSeed, bool IsComplete)
    {
        if (IsComplete)
        {
            GameData.userinfo.InviteBonusCash.set(1);
            Mng_Wallet.Instance.GetCash(CV.InviteReward[2], true);
        }
        if (getSeed > 0)
        {
            Mng_Wallet.Instance.GetGold(getSeed, 0, true);
        }
        if (Mng_Fatigability.Instance != null)
        {
            Mng_Fatigability.Instance.ChargedFatigability(getBattery);
        }
        if (Mng_Wallet.Instance != null)
        {
            Mng_Wallet.Instance.RenewGoldCash(null, null);
        }
        GameData.SaveGameData();
    }
    /// <summary>
    /// Its argument is the battery amount, already multiplied by the per-friend rate.
    /// </summary>
    void GetReward(int newCount)
    {
        if (Mng_Fatigability.Instance != null)
        {
            Mng_Fatigability.Instance.ChargedFatigability(newCount);
        }
        GameData.SaveGameData();
    }
    /// <summary>
    /// Returns the first SpriteText on the object or its children, or null when there is none.
    /// </summary>
    SpriteText GetFont(GameObject parent)
    {
        return parent.GetComponentInChildren<SpriteText>();
    }
    /// <summary>
    /// Sends the request and closes the box straight away.
    /// </summary>
    void InviteOpen()
    {
        if (Android_Facebook.Instance != null)
        {
            Android_Facebook.Instance.FB_AppRequest(Localization.instance.Get("FacebookInvitedMsg"));
        }
        Die();
    }
    /// <summary>
    /// Calls ShowInviteFriendsIcon, then turns the box off.
    /// </summary>
    void Click_Die()
    {
        if (Mng_LoaduserInfo.Instance != null)
        {
            Mng_LoaduserInfo.Instance.ShowInviteFriendsIcon();
        }
        base.Off();
    }
    public override void DieListener()
    {
        if (Mng_UIMoving.Instance != null)
        {
            Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, true, Go_BackgroundImage);
        }
    }
}
