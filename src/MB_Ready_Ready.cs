/*
 * Fills a stage's ready panel from its StageRecord. It shows the best score with group separators
 * and lights one star sprite per score level. It also asks MessageBox_Ready to renew rankings,
 * using local data only when the loaded scene is Bath_Ready. Finally it places the score object at
 * a fixed local position.
 */
using UnityEngine;

public class MB_Ready_Ready : MonoBehaviour {
	
	public GameObject Go_Score;
	public SpriteText fnt_Score;

	public GameObject Go_Stars;

	public void Init( int missionLevel, int episode, int stage)
    {
        StageRecord sr = StageManager.GetStageRecord( missionLevel, episode, stage );

        int bestScore = sr.GetBestScore();
        fnt_Score.Text = bestScore.ToString( "N0" );

        SetStarCount( sr.ScoreLevel );

		bool isUsedLocalData = false;
		if(Application.loadedLevel == (int)GameState.Bath_Ready)isUsedLocalData = true;

		if(MessageBox_Ready.instance != null) 
			MessageBox_Ready.instance.RenewRank(missionLevel, episode, stage, isUsedLocalData, sr);

		// 출력 좌표 보정
        Go_Score.transform.localPosition = new Vector3( 0.0f, 200.0f, -2.0f );
	}

    /// <summary>
    /// Searches children including inactive ones, so hidden stars are found. Stars are matched by
    /// object name: a count of 2 enables the stars named "0" and "1" and hides all others. When
    /// starCount − 1 is not less than the number of stars, nothing is changed.
    /// </summary>
    void SetStarCount( int starCount )
    {
        PackedSprite[] stars = Go_Stars.GetComponentsInChildren<PackedSprite>(true);
		if(starCount-1 < stars.Length){
	        for ( int i = 0; i < stars.Length; ++i )
	        {
	            stars[ i ].gameObject.SetActive( false );
	        }
	
	        
	        for ( int i = 0; i < stars.Length; ++i )
	        {
	            for ( int j = 0; j < starCount; j++ )
	            {
	                if ( stars[ i ].name.Equals( "" + j ) )
	                {
	                    stars[ i ].gameObject.SetActive( true );
	                    break;
	                }
	            }
	        }
		}
    }
    

    /// <summary>
    /// Opens a selection box at z −85 with mode 2, passing the parent object. The cash page below
    /// differs only in passing mode 3.
    /// </summary>
    void OpenGoldChargingPage()
    {
        if ( Mng_MessageBox.instance != null )
            Mng_MessageBox.instance.CreateMessageBox_Select( new Vector3( 0, 0, -85 ), 2, transform.parent.gameObject );
    }

    void OpenCashChargingPage()
    {
        if ( Mng_MessageBox.instance != null )
            Mng_MessageBox.instance.CreateMessageBox_Select( new Vector3( 0, 0, -85 ), 3, transform.parent.gameObject );
    }
}
