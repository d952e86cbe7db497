/*
 * Provides one-shot unlock actions for an options screen that rewrite saved game data and then
 * prompt a restart. Each Open* method checks its own PlayerPrefs flag and sets it before changing
 * anything, so a repeat call only shows an "already" message box. The changes go into the shared
 * GameData lists and counters and BookManager collections, then GameData.SaveGameData runs before
 * GameReset. GameReset shows a yes/no box that names ReturnGameReset on this GameObject as its
 * callback, and that coroutine runs a three-second countdown on the open MessageBox_Option.
 * OpenAllRound and OpenAllRound_Hard share TransformMaxPower, which does its own save and reset.
 */
using UnityEngine;
using System.Collections;

public class MB_Option_Cheats : MonoBehaviour
{
    /// <summary>
    /// Replaces the SATI list with seven entries, ids 0 to 6, each recorded in the "SATI"
    /// collection. It also raises the first two blueprint entries, so GameData.blueprint needs at
    /// least two elements.
    /// </summary>
    void OpenAllSATI()
    {
        if ( PlayerPrefs.GetInt( "OpenAllSATI", 0 ) == 0 )
        {
            PlayerPrefs.SetInt( "OpenAllSATI", 1 );

            // Clearing first leaves exactly seven entries, whatever the list held before.
            if ( GameData.satis.Count >0 ) GameData.satis.Clear();
            for(int i = 0 ; i < 7;i++)
            {
                GameData.satis.Add( new SATI(i,0,0));
                BookManager.AddObjectToCollection("SATI",i);
            }
            // Current and anim counts are set to the same value, 8 for blueprint 0 and 12 for
            // blueprint 1, so both counters agree after the change.
            GameData.blueprint[0].CurrentCount.set(8);
            GameData.blueprint[0].CurrentAnimCount.set(8);
            GameData.blueprint[1].CurrentCount.set(12);
            GameData.blueprint[1].CurrentAnimCount.set(12);

            // Saving before GameReset keeps the unlocked data even if the restart prompt is
            // declined.
            GameData.SaveGameData();
            GameReset();
        }
        else
        {
            if ( Mng_MessageBox.instance != null )
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes( new Vector3( 0, 0, -100 ), "You already open sati." );
            }
        }
    }

    /// <summary>
    /// Replaces the pet list with every mini-SATI, raises the inventory level to 18, and sets the
    /// lock-out animation and selected-pet prefs.
    /// </summary>
    void OpenAllMiniSATI()
    {
        if ( PlayerPrefs.GetInt( "OpenAllMiniSATI", 0 ) == 0 )
        {
            PlayerPrefs.SetInt( "OpenAllMiniSATI", 1 );

            // Minisati BackEffect
            PlayerPrefs.SetInt("PlayAnim_MinisatiLockOut0", 1);
            PlayerPrefs.SetInt( "Selected_Pet0", 0 );            
            
            // Minisati Inventory + 18
            GameData.userinfo.MiniSATIInventoryLevel.set( 18 );

			if(GameData.pets.Count>0)GameData.pets.Clear();
			// The bound is inclusive, so this adds 70 pets, ids 0 through 69, each built with the
			// same arguments.
			for(int i =0; i<=69; ++i){
				GameData.pets.Add(new Pet(i, 4, 0, 1.0f ));
				BookManager.AddObjectToCollection("MINISATI", i);
			}
            
            // Runs after the list is filled, so the achievement check sees all 70 pets.
            if ( Mng_GCAchievement.Instance != null ) Mng_GCAchievement.Instance.CheckAllMiniSATI();

            GameData.SaveGameData();
            GameReset();
        }
        else
        {
            if ( Mng_MessageBox.instance != null )
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes( new Vector3( 0, 0, -100 ), "You already open mini-sati." );
            }
        }
    }

    /// <summary>
    /// Keeps only CAT entries, then rebuilds the rest: types 0 to 10 except 2 and 3 get variants 0
    /// to 3, type 2 gets variant 0, and type 3 gets variants 0 to 2. That is 9×4 + 1 + 3 = 40
    /// entries.
    /// </summary>
    void OpenAllFurniture()
    {
        if ( PlayerPrefs.GetInt( "OpenAllFurniture", 0 ) == 0 )
        {
            PlayerPrefs.SetInt( "OpenAllFurniture", 1 );

            // Walking from the end keeps the indices of entries not yet visited valid as items are
            // removed.
            for ( int i = GameData.furniture.Count - 1; i >= 0; i-- )
            {
                if ( GameData.furniture[i].Number != (int)CV.furniture.CAT )
                    GameData.furniture.Remove( GameData.furniture[i] );
            }
            for ( int i = 0 ; i < 11; i++ )
            {
                if ( i != 2 && i != 3 )
                {
                    for ( int j = 0 ; j < 4; j++ )
                    {
                        GameData.furniture.Add( new FURNITURE( i, j ) );
                    }
                }
                else if ( i == 2 )
                {
                    GameData.furniture.Add( new FURNITURE( i, 0 ) );
                }
                else if ( i == 3 )
                {
                    for ( int j = 0; j < 3; j++ )
                    {
                        GameData.furniture.Add( new FURNITURE( i, j ) );
                    }
                }
            }

            
            // Progress is raised only in episode 0 below round 13. For example, round 5 in episode
            // 0 becomes round 13, but any later episode is left unchanged.
            if ( GameData.userinfo.ClearRound.get() < 13 && GameData.userinfo.ClearEpisode.get() == 0 )
            {
                GameData.userinfo.ClearRound.set(13);
                BookManager.AddObjectToCollection( "Enemies", 10 );
                BookManager.AddObjectToCollection( "Enemies", 40 );
                PlayerPrefs.SetInt( "CAT", 0 );
                PlayerPrefs.SetInt( "TV", 0 );
                GameData.tutorial.GetBlueprint = 1;
                GameData.tutorial.GetCat = 1;
                GameData.tutorial.GetTV = 1;
            }

            if ( Mng_GCAchievement.Instance != null ) Mng_GCAchievement.Instance.CheckFurniture();

            GameData.SaveGameData();
            GameReset();
        }
        else
        {
            if ( Mng_MessageBox.instance != null )
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes( new Vector3( 0, 0, -100 ), "You already open furniture." );
            }
        }
    }

    /// <summary>
    /// Mirrors OpenAllFurniture but only for CAT entries: it drops every CAT item and adds variants
    /// 0 to 7, leaving other furniture as it was.
    /// </summary>
    void OpenAllCat()
    {
        if ( PlayerPrefs.GetInt( "OpenAllCat", 0 ) == 0 )
        {
            PlayerPrefs.SetInt( "OpenAllCat", 1 );

            for ( int i = GameData.furniture.Count - 1; i >= 0; i-- )
            {
                if ( GameData.furniture[i].Number == (int)CV.furniture.CAT )
                    GameData.furniture.Remove( GameData.furniture[i] );
            }
            for ( int i = 0 ; i < 8; i++ )
            {
                GameData.furniture.Add( new FURNITURE( (int)CV.furniture.CAT, i ) );
            }

            
            // Uses round 9 as the threshold, and unlike the furniture unlock it does not set the
            // TV tutorial flag.
            if ( GameData.userinfo.ClearRound.get() < 9 && GameData.userinfo.ClearEpisode.get() == 0 )
            {
                GameData.userinfo.ClearRound.set( 9 );
                BookManager.AddObjectToCollection( "Enemies", 10 );
                BookManager.AddObjectToCollection( "Enemies", 40 );
                PlayerPrefs.SetInt( "CAT", 0 );
                PlayerPrefs.SetInt( "TV", 0 );
                GameData.tutorial.GetBlueprint = 1;
                GameData.tutorial.GetCat = 1;
            }

            if ( Mng_GCAchievement.Instance != null ) Mng_GCAchievement.Instance.CheckAllCat();

            GameData.SaveGameData();

            GameReset();
        }
        else
        {
            if ( Mng_MessageBox.instance != null )
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes( new Vector3( 0, 0, -100 ), "You already open cat." );
            }
        }
    }

    /// <summary>
    /// Plays the click sound and asks the main manager to reset. This does nothing else if
    /// Mng_Main.Instance is null.
    /// </summary>
    void Reset()
    {
        FrequencyFunction.OneShotAudio( "Sounds/UI/button_click" );
        if ( Mng_Main.Instance != null )
        {
            Mng_Main.Instance.ResetGame();
        }
    }

    /// <summary>
    /// The flag is set here, while the data change, save and restart prompt all happen in
    /// TransformMaxPower.
    /// </summary>
    void OpenAllRound()
    {
        if ( PlayerPrefs.GetInt( "OpenAllRound", 0 ) == 0 )
        {
            PlayerPrefs.SetInt( "OpenAllRound", 1 );
            TransformMaxPower( false );
        }
        else
        {
            if ( Mng_MessageBox.instance != null )
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes( new Vector3( 0, 0, -100 ), "You already open round." );
            }
        }
    }

    void OpenAllRound_Hard()
    {
        if ( PlayerPrefs.GetInt( "OpenAllRound_Hard", 0 ) == 0 )
        {
            PlayerPrefs.SetInt( "OpenAllRound_Hard", 1 );
            TransformMaxPower( true );
        }
        else
        {
            if ( Mng_MessageBox.instance != null )
            {
                Mng_MessageBox.instance.CreateMessageBox_Yes( new Vector3( 0, 0, -100 ), "You already open round(hard)." );
            }
        }
    }
    /// <summary>
    /// Fills the apple and orange kill counts to the maximum for the current bottle levels. It
    /// records six enemy entries, clears the CAT and TV prefs, and sets progress to episode 4,
    /// round 0. Hard mode sets both the normal and hard progress. Normal mode sets only the normal
    /// progress and appends Pet(0) to the pet list.
    /// </summary>
    void TransformMaxPower( bool isHard )
    {
        GameData.userinfo.KillAppleCount.set( CV.GetJuiceMaxCountForLevel( JuiceType.Apple, GameData.userinfo.BottleLevel_Apple.get() ) );
        GameData.userinfo.KillOrangeCount.set( CV.GetJuiceMaxCountForLevel( JuiceType.Orange, GameData.userinfo.BottleLevel_Orange.get() ) );

        BookManager.AddObjectToCollection( "Enemies", 10 );
        BookManager.AddObjectToCollection( "Enemies", 40 );
        BookManager.AddObjectToCollection( "Enemies", 60 );
        BookManager.AddObjectToCollection( "Enemies", 50 );
        BookManager.AddObjectToCollection( "Enemies", 70 );
        BookManager.AddObjectToCollection( "Enemies", 80 );
        PlayerPrefs.SetInt( "CAT", 0 );
        PlayerPrefs.SetInt( "TV", 0 );
        if ( isHard )
        {
            GameData.userinfo.ClearRound.set( 0 );
            GameData.userinfo.ClearEpisode.set( 4 );

            GameData.userinfo.ClearHardRound.set( 0 );
            GameData.userinfo.ClearHardEpisode.set( 4 );
        }
        else
        {
            GameData.pets.Add( new Pet( 0 ) );
            GameData.userinfo.ClearRound.set( 0 );
            GameData.userinfo.ClearEpisode.set( 4 );
        }
        GameData.SaveGameData();
        GameReset();
    }
    /// <summary>
    /// The message is built from the localized "TestStageOpenMessage" text. The box receives this
    /// GameObject and the method name so that it can start ReturnGameReset. Without a message box
    /// manager, no prompt appears.
    /// </summary>
    void GameReset()
    {
        if ( Mng_MessageBox.instance != null )
        {
            Mng_MessageBox.instance.CreateMessageBox_YesNo( new Vector3( 0, 0, -100 ), string.Format( "Cheat complete.\n{0}", Localization.instance.Get( "TestStageOpenMessage" ) ), gameObject, "ReturnGameReset", 0 );
        }
    }
    /// <summary>
    /// Shows "3", "2", "1" one second apart on the first MessageBox_Option found, saving at each
    /// step, then clears the text and moves the fade effect to z -99. If no box is found, the waits
    /// and saves still run.
    /// </summary>
    IEnumerator ReturnGameReset()
    {
        var my = FindObjectOfType( typeof( MessageBox_Option ) ) as MessageBox_Option;
        if ( my != null )
            my.Counting( "3" );

        GameData.SaveGameData();

        yield return new WaitForSeconds( 1.0f );
        if ( my != null )
            my.Counting( "2" );

        GameData.SaveGameData();

        yield return new WaitForSeconds( 1.0f );
        if ( my != null )
            my.Counting( "1" );

        GameData.SaveGameData();

        yield return new WaitForSeconds( 1.0f );
        if ( my != null )
            my.Counting( string.Empty );

        if ( Effect_Fade.Instance != null )
            Effect_Fade.Instance.JustZPositionSetting( -99 );
    }

    /// <summary>
    /// Returns the option box to its Main state. The false argument is passed through unchanged.
    /// </summary>
    void Back()
    {
        var my = FindObjectOfType( typeof( MessageBox_Option ) ) as MessageBox_Option;
        if ( my != null )
            my.Init( MessageBox_Option.STATE.Main, false );
    }


}
