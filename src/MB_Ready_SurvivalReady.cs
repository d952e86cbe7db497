/*
 * Fills the survival ready panel with an episode subtitle and the stage's best score. It then
 * shows friends' rankings or the Facebook login and reward items, depending on login state.
 */
using UnityEngine;

public class MB_Ready_SurvivalReady : MonoBehaviour
{
    public SpriteText fnt_Score;
    public SpriteText fnt_SubTitle;
    
    public void Init(int missionLevel, int episode, int stage)
    {
        var _stageRecord = StageManager.GetStageRecord(missionLevel, episode, stage);

        string message = string.Empty;
        // Episodes other than the three listed leave the subtitle empty.
        switch (episode)
        {
            case (int)GameData.EpisodeType.Episode_1: message = Localization.instance.Get("MainTitleNote00"); break;
            case (int)GameData.EpisodeType.Episode_2: message = Localization.instance.Get("MainTitleNote01"); break;
            case (int)GameData.EpisodeType.Episode_3: message = Localization.instance.Get("MainTitleNote02"); break;
        }
        
        fnt_SubTitle.Text = message;

        var _score = _stageRecord.GetBestScore();
        // "N0" formats the score with group separators and no decimals.
        fnt_Score.Text = _score.ToString("N0");

        bool isSurvivalMode = false;

        // isSurvivalMode is true only when called from the stage map scene, and it is passed on to
        // the ranking request.
        if (Application.loadedLevel == (int)GameData.SceneType.StageMapScene)
        {
            isSurvivalMode = true;
        }

        // BlockOff runs first; only the logged-in path turns the block back on while rankings
        // load.
        MessageBox_Ready.instance.BlockOff();

        if (Android_Facebook.Instance.FB_IsLogin() == true)
        {
            MessageBox_Ready.instance.FacebookItems.SetActive(false);
            MessageBox_Ready.instance.BlockOn();

            //好友分數
            Mng_Server.Instance.GetRankAndScore(missionLevel, episode, stage, MessageBox_Ready.instance.ScList_Rank, isSurvivalMode, true);
        }
        else
        {
            //沒登入顯示
            MessageBox_Ready.instance.FacebookItems.SetActive(true);

            //是否有領取紅利
            if (GameData.userinfo.IsGetFBReward())
            {
                // The reward item is offered only when the Facebook reward has not yet been
                // collected.
                MessageBox_Ready.instance.SetFacebookReward(false);
            }
            else
            {
                MessageBox_Ready.instance.SetFacebookReward(true);
            }
        }
    }
}
