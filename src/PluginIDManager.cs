/*
 * Maps the game's own enum values for ads, leaderboards, achievements, store items, store pages
 * and push sender IDs to the exact strings each outside service expects, and maps purchased
 * product IDs back to store items. A single MonoBehaviour, reached through Instance and kept
 * across scene loads, holds no lookup data in fields. Every lookup except the ad one reads company
 * from Mng_Server.Instance at call time, and all but GetSenderID also read osType, so the same
 * call can give a different string once those values change. Each lookup is a nested switch
 * (platform, then partner, then item), and any combination without a case falls through to
 * string.Empty, never null. GetStoreItemID inverts GetProductId by trying the store items one by
 * one in a fixed order.
 */
using UnityEngine;

/// <summary>
/// A MonoBehaviour so it can sit on a GameObject that survives scene loads. None of its lookup
/// methods touch instance fields, so any instance returns the same strings for the same Mng_Server
/// state; the singleton matters for access, not for stored data.
/// </summary>
public class PluginIDManager : MonoBehaviour
{
#region Singleton
    /// <summary>
    /// Cached reference, filled only by the Instance getter and only in play mode. Awake does not
    /// set it, so a manager placed in a scene is adopted the first time Instance runs
    /// FindObjectOfType and finds it.
    /// </summary>
    private static PluginIDManager _instance;

    /// <summary>
    /// Lazy accessor. In play mode it returns the cached manager, otherwise finds an active one in
    /// the loaded scenes, otherwise creates a new GameObject carrying one, so in play mode it does
    /// not return null. Outside play mode it skips all of that and returns whatever the field
    /// holds, which may be null, so editor-time code should not depend on it.
    /// </summary>
    public static PluginIDManager Instance
    {
        get 
        {
            // The guard stops edit-mode access, such as from editor scripts or inspectors, from
            // adding a new GameObject to the open scene. Comparing the bool to true behaves the
            // same as testing it directly.
            if (Application.isPlaying == true)
            {
                // Unity overloads == for UnityEngine.Object, so a cached manager whose GameObject
                // has been destroyed also compares equal to null here and is looked up or rebuilt
                // again.
                if (_instance == null)
                {
                    // FindObjectOfType searches only active objects in loaded scenes. If more than
                    // one manager exists it returns one of them, and the others keep existing
                    // beside it; since the lookups use no fields, either gives the same answers.
                    _instance = FindObjectOfType(typeof(PluginIDManager)) as PluginIDManager;

                    if (_instance == null)
                    {
                        // With no manager anywhere, one is built on a new GameObject named after
                        // the class. AddComponent on an active GameObject runs Awake at once, so
                        // the new object is already marked to persist before the getter returns.
                        GameObject singleton = new GameObject("PluginIDManager");
                        _instance = singleton.AddComponent(typeof(PluginIDManager)) as PluginIDManager;
                    }
                }
            }

            // In play mode this is non-null after the branches above; in edit mode it is whatever
            // the static field already holds, possibly null.
            return _instance; 
        }	
    }

    /// <summary>
    /// Runs for a manager placed in a scene and for one created by the Instance getter alike, when
    /// the component first wakes.
    /// </summary>
    void Awake()
    {
        // Keeps the manager's GameObject alive through scene loads so the cached _instance stays
        // valid. Unity applies this only to root objects, so the manager must not be parented
        // under another GameObject.
        DontDestroyOnLoad(this);
    }
#endregion


    // !! 앱 아이디 바뀔 때 바꿔줘야함 !!

    public string GetAdMobID(AdMobState state)
    {
        // Ad unit IDs depend only on the requested format; this method never reads Mng_Server, so
        // every platform and partner build asks for the same two units. An AdMobState value
        // without a case leaves this empty string as the result.
        string id = string.Empty;
   
        switch (state)
        {
            // Interstitial and Banner are the only formats with an ID; each case assigns one
            // literal and breaks out of the switch.
            case AdMobState.Interstitial:
              id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
                break;

            case AdMobState.Banner:
              id = "YOUR_ADMOB_BANNER_UNIT_ID";
                break;
        }

        // Never null: callers get string.Empty for an unmapped format, so a string.IsNullOrEmpty
        // check catches it before the ad request is made.
        return id;
    }


    /// <summary>
    /// 리더보드
    /// 0. 스코어
    /// 1. 스타
    /// </summary>
    public string GetGameCenterLeaderBoardID(LeaderboardType type)
    {
        // Starts empty so that any path with no assignment, such as a partner with an empty
        // branch, a missing partner case or an unlisted platform, returns string.Empty.
        string GameCenterLeaderBoardID = string.Empty;

        // Three levels: platform, then partner, then leaderboard. Example: osType Android with the
        // partner in the second case and type Score enters an empty branch and returns
        // string.Empty, while the same Score on iOS for that partner returns a real ID, so scores
        // must be posted with the value for the running platform.
        switch (Mng_Server.Instance.osType)
        {
            // Android IDs differ per partner, so the same LeaderboardType yields a different
            // string for each partner, and each must match the leaderboard set up for that
            // partner's app.
            case OSType.Android:

                // Reads Mng_Server.Instance again rather than keeping a local copy, so this inner
                // switch sees whatever company holds at this moment.
                switch (Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:

                        // Only Score and Star are handled; any other LeaderboardType value leaves
                        // the result empty for this partner.
                        switch (type)
                        {
                            case LeaderboardType.Score:
                {
                                // 스코어 (구글)
                                GameCenterLeaderBoardID = "CgkIk4aPtrUdEAIQFw";
  
                }break;
                            case LeaderboardType.Star:
                {
                                // 스타 (구글)
                                GameCenterLeaderBoardID = "CgkIk4aPtrUdEAIQFg";
                     
                }break;
                        }

                    // This break ends the partner case; the break statements inside the braces
                    // above end only the leaderboard switch.
                    break;

                    // This partner's Android branch assigns nothing, so both Score and Star return
                    // string.Empty; callers have to treat that as no leaderboard being available.
                    case CompanyType.Baidu:
                    {


                    }break;

                    // Third partner on Android: its two IDs are distinct from the first partner's,
                    // so a score posted with one partner's ID never reaches the other partner's
                    // leaderboard.
                    case CompanyType.Selnelio:
                    {
                        switch (type)
                        {
                            case LeaderboardType.Score:
                                {
                                    // 스코어 (구글) 
                                    GameCenterLeaderBoardID = "CgkIpo_RhtUYEAIQAQ";

                                }break;
                            case LeaderboardType.Star:
                                {
                                    // 스타 (구글)
                                    GameCenterLeaderBoardID = "CgkIpo_RhtUYEAIQAg";

                                }break;
                        }

                    }break;
                }


            // Ends the Android case; C# does not allow falling through from one non-empty case
            // into the next, so every platform case needs its own break.
            break;

            // iOS is the one platform here where all three partner cases set both leaderboard IDs.
            case OSType.iOS:
            {
                switch (Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:
                    {
                        switch (type)
                        {
                            case LeaderboardType.Score:
                                {
                                    // 스코어 (애플)
                                    GameCenterLeaderBoardID = "com.fenrevio.LeaderBoard";

                                }break;
                            case LeaderboardType.Star:
                                {
                                    // 스타 (애플)
                                    GameCenterLeaderBoardID = "com.fenrevio.LeaderBoard2";

                                }break;
                        }

                    }break;

                    // This partner has no leaderboard IDs on Android or Amazon, but on iOS both
                    // are set, so its leaderboards work only in iOS builds.
                    case CompanyType.Baidu:
                    {
                        switch (type)
                        {
                            case LeaderboardType.Score:
                                {
                                    // 스코어 (애플)
                                    GameCenterLeaderBoardID = "com.baidu.LeaderBoard01";

                                }break;
                            case LeaderboardType.Star:
                                {
                                    // 스타 (애플)
                                    GameCenterLeaderBoardID = "com.baidu.LeaderBoard02";

                                }break;
                        }



                    }break;

					// The third partner's iOS strings follow a form unlike its Android IDs, so
					// each platform's ID must be kept in step with its own service separately.
					case CompanyType.Selnelio:
					{
						switch (type)
						{
						case LeaderboardType.Score:
							{
								// 스코어 (애플)
								GameCenterLeaderBoardID = "com.meldatia.LeaderBoard_Score";
							}
							break;

						case LeaderboardType.Star:
							{
								// 스타 (애플)
								GameCenterLeaderBoardID = "com.meldatia.LeaderBoard_Star";
							}
							break;
						}
					}
					break;
                }


            }break;

            // Amazon has no Selnelio case, so that partner gets string.Empty here.
            case OSType.Amazon:
            {
                // On Amazon only the first partner case assigns leaderboard IDs.
                switch (Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:
                    {
                        switch (type)
                        {
                            // These Amazon strings share nothing with the same partner's iOS and
                            // Android IDs; each has to match the leaderboard names set up on the
                            // Amazon side.
                            case LeaderboardType.Score:
                                {
                                    // 스코어
                                    GameCenterLeaderBoardID = "Leaderboard";

                                }break;
                            case LeaderboardType.Star:
                                {
                                    // 스타
                                    GameCenterLeaderBoardID = "Leaderboard2";

                                }break;
                        }

                    }break;

                    // Empty branch: Score and Star both return string.Empty for this partner on
                    // Amazon.
                    case CompanyType.Baidu:
                    {
				

					}break;
                }

            }break;
        }
      
        // Never null: every assignment above is a literal, and the starting value is string.Empty.
        return GameCenterLeaderBoardID;
    }

    

    //게임센터 업적 아이디 모음
    public string GetGameCenterProductID(GameCenterProductID gcId)
    {
        // Same layout as the leaderboard lookup, keyed by achievement. The local shares its name
        // with the GameCenterProductID enum and hides it inside this method, which is why every
        // case label reaches the enum through global::.
        string GameCenterProductID = string.Empty;

        // A platform value outside Android, iOS and Amazon matches no case and returns
        // string.Empty.
        switch (Mng_Server.Instance.osType)
        {
            case OSType.Android:
            {
                switch (Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:
                    {
                        // Twenty achievements are mapped for this partner, from Island_Escape to
                        // Episode4Clear; an enum value with no case here returns string.Empty on
                        // this platform and partner.
                        switch (gcId)
                        {
                            // The strings in this branch share a long common start and differ only
                            // near the end, so compare whole strings when editing; each must stay
                            // unique within the branch.
                            case global::GameCenterProductID.Island_Escape:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQAQ";

                                }break;
                            case global::GameCenterProductID.Go_with_the_Floe:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQAg";

                                }break;
                            case global::GameCenterProductID.Work_of_Art:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQAw";

                                }break;
                            case global::GameCenterProductID.Iced:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQBA";

                                }break;
                            case global::GameCenterProductID.Combination_Lock:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQBQ";

                                }break;
                            case global::GameCenterProductID.Combination_Circuit:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQBg";

                                }break;
                            case global::GameCenterProductID.Starry_Night:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQBw";

                                }break;
                            case global::GameCenterProductID.Bossy:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQCA";

                                }break;
                            case global::GameCenterProductID.Medal_of_Service:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQCQ";

                                }break;
                            case global::GameCenterProductID.Medal_of_Valor:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQCg";

                                }break;
                            case global::GameCenterProductID.Medal_of_Honor:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQCw";

                                }break;
                            case global::GameCenterProductID.Antique_Collector:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQDA";

                                }break;
                            case global::GameCenterProductID.Bonjour:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQDQ";

                                }break;
                            case global::GameCenterProductID.Mod_Squad:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQDg";

                                }break;
                            case global::GameCenterProductID.Cat_Crazy:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQDw";

                                }break;
                            case global::GameCenterProductID.Juice_Box_Hero:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQEA";

                                }break;
                            case global::GameCenterProductID.Mini_Master:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQEQ";

                                }break;
                            case global::GameCenterProductID.Spotter:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQEg";

                                }break;
                            case global::GameCenterProductID.Cubist:
                                {
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQEw";

                                }break;
                            // Episode4Clear is handled in every filled branch alongside the other
                            // achievements, so reporting it goes through the same path as the
                            // rest.
                            case global::GameCenterProductID.Episode4Clear:
                                {
                                    // 에피4 세이브
                                    GameCenterProductID = "CgkIk4aPtrUdEAIQFQ";

                                }break;
                        }

                    }break;

                    // This partner has no Android achievements: every gcId returns string.Empty
                    // here.
                    case CompanyType.Baidu:
                    {
                        

                    }break;

                    // Third partner on Android: a full set of twenty IDs for the same enum values,
                    // none of them equal to the first partner's.
                    case CompanyType.Selnelio:
                    {
                        switch (gcId)
                        {
                            case global::GameCenterProductID.Island_Escape:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQAw";

                                }break;
                            case global::GameCenterProductID.Go_with_the_Floe:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQBA";

                                }break;
                            case global::GameCenterProductID.Work_of_Art:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQBQ";

                                }break;
                            case global::GameCenterProductID.Iced:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQBg";

                                }break;
                            case global::GameCenterProductID.Combination_Lock:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQBw";

                                }break;
                            case global::GameCenterProductID.Combination_Circuit:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQCA";

                                }break;
                            case global::GameCenterProductID.Starry_Night:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQCQ";

                                }break;
                            case global::GameCenterProductID.Bossy:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQCg";

                                }break;
                            case global::GameCenterProductID.Medal_of_Service:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQCw";

                                }break;
                            case global::GameCenterProductID.Medal_of_Valor:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQDA";

                                }break;
                            case global::GameCenterProductID.Medal_of_Honor:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQDQ";

                                }break;
                            case global::GameCenterProductID.Antique_Collector:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQDg";

                                }break;
                            case global::GameCenterProductID.Bonjour:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQDw";

                                }break;
                            case global::GameCenterProductID.Mod_Squad:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQEA";

                                }break;
                            case global::GameCenterProductID.Cat_Crazy:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQEQ";

                                }break;
                            case global::GameCenterProductID.Juice_Box_Hero:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQEg";

                                }break;
                            case global::GameCenterProductID.Mini_Master:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQEw";

                                }break;
                            case global::GameCenterProductID.Spotter:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQFA";

                                }break;
                            case global::GameCenterProductID.Cubist:
                                {
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQFQ";

                                }break;
                            case global::GameCenterProductID.Episode4Clear:
                                {
                                    // 에피4 세이브
                                    GameCenterProductID = "CgkIpo_RhtUYEAIQFg";

                                }break;
                        }


                    }break;
                }

            }break;

            // On iOS all three partner cases fill in the full set of twenty achievements.
            case OSType.iOS:
            {
                switch (Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:
                    {
                        switch (gcId)
                        {
                            // The iOS strings for this partner are numbered, and the same twenty
                            // strings appear again for this partner on Amazon.
                            case global::GameCenterProductID.Island_Escape:
                                {
                                    GameCenterProductID = "achievement01";
						
                                }break;
                            case global::GameCenterProductID.Go_with_the_Floe:
                                {
                                    GameCenterProductID = "achievement02";
						
                                }break;
                            case global::GameCenterProductID.Work_of_Art:
                                {
                                    GameCenterProductID = "achievement03";
						
                                }break;
                            case global::GameCenterProductID.Iced:
                                {
                                    GameCenterProductID = "achievement04";
						
                                }break;
                            case global::GameCenterProductID.Combination_Lock:
                                {
                                    GameCenterProductID = "achievement05";
						
                                }break;
                            case global::GameCenterProductID.Combination_Circuit:
                                {
                                    GameCenterProductID = "achievement06";
						
                                }break;
                            case global::GameCenterProductID.Starry_Night:
                                {
                                    GameCenterProductID = "achievement07";
						
                                }break;
                            case global::GameCenterProductID.Bossy:
                                {
                                    GameCenterProductID = "achievement08";
						
                                }break;
                            case global::GameCenterProductID.Medal_of_Service:
                                {
                                    GameCenterProductID = "achievement09";
						
                                }break;
                            // Medal_of_Valor takes the number 11 and Medal_of_Honor takes 10, the
                            // reverse of their order in this switch; the same pairing holds in the
                            // other numbered branches, so renumbering must keep each achievement
                            // tied to its own ID.
                            case global::GameCenterProductID.Medal_of_Valor:
                                {
                                    GameCenterProductID = "achievement11";
						
                                }break;
                            case global::GameCenterProductID.Medal_of_Honor:
                                {
                                    GameCenterProductID = "achievement10";
						
                                }break;
                            case global::GameCenterProductID.Antique_Collector:
                                {
                                    GameCenterProductID = "achievement12";
						
                                }break;
                            case global::GameCenterProductID.Bonjour:
                                {
                                    GameCenterProductID = "achievement13";
						
                                }break;
                            case global::GameCenterProductID.Mod_Squad:
                                {
                                    GameCenterProductID = "achievement14";
						
                                }break;
                            case global::GameCenterProductID.Cat_Crazy:
                                {
                                    GameCenterProductID = "achievement15";
						
                                }break;
                            case global::GameCenterProductID.Juice_Box_Hero:
                                {
                                    GameCenterProductID = "achievement16";
						
                                }break;
                            case global::GameCenterProductID.Mini_Master:
                                {
                                    GameCenterProductID = "achievement17";
						
                                }break;
                            case global::GameCenterProductID.Spotter:
                                {
                                    GameCenterProductID = "achievement18";
						
                                }break;
                            case global::GameCenterProductID.Cubist:
                                {
                                    GameCenterProductID = "achievement19";
						
                                }break;
                            case global::GameCenterProductID.Episode4Clear:
                                {
                                    // 에피4 세이브
                                    GameCenterProductID = "achievement20";

                                }break;
                        }

                    }break;

                    // This partner has iOS achievements even though its Android and Amazon
                    // branches are empty.
                    case CompanyType.Baidu:
                    {
                        switch (gcId)
                        {
                            // Baidu and Selnelio iOS IDs use the "achivement" spelling for 01–19,
                            // but Episode4Clear uses "achievement20". Each string must match the
                            // ID registered with the service exactly.
                            case global::GameCenterProductID.Island_Escape:
                                {
                                    GameCenterProductID = "achivement01";
						
                                }break;
                            case global::GameCenterProductID.Go_with_the_Floe:
                                {
                                    GameCenterProductID = "achivement02";
						
                                }break;
                            case global::GameCenterProductID.Work_of_Art:
                                {
                                    GameCenterProductID = "achivement03";					
                                
							}break;
                            case global::GameCenterProductID.Iced:
                                {
                                    GameCenterProductID = "achivement04";
						
                                }break;
                            case global::GameCenterProductID.Combination_Lock:
                                {
                                    GameCenterProductID = "achivement05";
						
                                }break;
                            case global::GameCenterProductID.Combination_Circuit:
                                {
                                    GameCenterProductID = "achivement06";					
                                
							}break;
                            case global::GameCenterProductID.Starry_Night:
                                {
                                    GameCenterProductID = "achivement07";
				
                                }break;
                            case global::GameCenterProductID.Bossy:
                                {
                                    GameCenterProductID = "achivement08";
						
                                }break;
                            case global::GameCenterProductID.Medal_of_Service:
                                {
                                    GameCenterProductID = "achivement09";
						
                                }break;
                            case global::GameCenterProductID.Medal_of_Valor:
                                {
                                    GameCenterProductID = "achivement11";
						
                                }break;
                            case global::GameCenterProductID.Medal_of_Honor:
                                {
                                    GameCenterProductID = "achivement10";
						
                                }break;
                            case global::GameCenterProductID.Antique_Collector:
                                {
                                    GameCenterProductID = "achivement12";
						
                                }break;
                            case global::GameCenterProductID.Bonjour:
                                {
                                    GameCenterProductID = "achivement13";
						
                                }break;
                            case global::GameCenterProductID.Mod_Squad:
                                {
                                    GameCenterProductID = "achivement14";
						
                                }break;
                            case global::GameCenterProductID.Cat_Crazy:
                                {
                                    GameCenterProductID = "achivement15";
						
                                }break;
                            case global::GameCenterProductID.Juice_Box_Hero:
                                {
                                    GameCenterProductID = "achivement16";
						
                                }break;
                            case global::GameCenterProductID.Mini_Master:
                                {
                                    GameCenterProductID = "achivement17";
						
                                }break;
                            case global::GameCenterProductID.Spotter:
                                {
                                    GameCenterProductID = "achivement18";
						
                                }break;
                            case global::GameCenterProductID.Cubist:
                                {
                                    GameCenterProductID = "achivement19";
						
                                }break;
                            case global::GameCenterProductID.Episode4Clear:
                                {
                                    // 에피4 세이브
                                    GameCenterProductID = "achievement20";

                                }break;
                        }
                                                

                    }break;

					// The third partner's iOS strings are identical to the second partner's for
					// all twenty achievements, but the two branches are separate code, so an edit
					// to one is not picked up by the other.
					case CompanyType.Selnelio:
					{
						switch (gcId)
						{
						case global::GameCenterProductID.Island_Escape:
							{
								GameCenterProductID = "achivement01";
							}
							break;

						case global::GameCenterProductID.Go_with_the_Floe:
							{
								GameCenterProductID = "achivement02";
							}
							break;

						case global::GameCenterProductID.Work_of_Art:
							{
								GameCenterProductID = "achivement03";
							}
							break;

						case global::GameCenterProductID.Iced:
							{
								GameCenterProductID = "achivement04";
							}
							break;

						case global::GameCenterProductID.Combination_Lock:
							{
								GameCenterProductID = "achivement05";
							}
							break;

						case global::GameCenterProductID.Combination_Circuit:
							{
								GameCenterProductID = "achivement06";
							}
							break;

						case global::GameCenterProductID.Starry_Night:
							{
								GameCenterProductID = "achivement07";
							}
							break;

						case global::GameCenterProductID.Bossy:
							{
								GameCenterProductID = "achivement08";
							}
							break;

						case global::GameCenterProductID.Medal_of_Service:
							{
								GameCenterProductID = "achivement09";
							}
							break;

						case global::GameCenterProductID.Medal_of_Valor:
							{
								GameCenterProductID = "achivement11";
							}
							break;

						case global::GameCenterProductID.Medal_of_Honor:
							{
								GameCenterProductID = "achivement10";
							}
							break;

						case global::GameCenterProductID.Antique_Collector:
							{
								GameCenterProductID = "achivement12";
							}
							break;

						case global::GameCenterProductID.Bonjour:
							{
								GameCenterProductID = "achivement13";
							}
							break;

						case global::GameCenterProductID.Mod_Squad:
							{
								GameCenterProductID = "achivement14";
							}
							break;

						case global::GameCenterProductID.Cat_Crazy:
							{
								GameCenterProductID = "achivement15";
							}
							break;

						case global::GameCenterProductID.Juice_Box_Hero:
							{
								GameCenterProductID = "achivement16";
							}
							break;

						case global::GameCenterProductID.Mini_Master:
							{
								GameCenterProductID = "achivement17";
							}
							break;

						case global::GameCenterProductID.Spotter:
							{
								GameCenterProductID = "achivement18";
							}
							break;

						case global::GameCenterProductID.Cubist:
							{
								GameCenterProductID = "achivement19";

							}
							break;

						case global::GameCenterProductID.Episode4Clear:
							{
								// 에피4 세이브
								GameCenterProductID = "achievement20";

							}
							break;
						}

					}break;
                }

            }break;

            // Amazon has no Selnelio case, so that partner gets string.Empty for every achievement
            // here.
            case OSType.Amazon:
            {
                // On Amazon only the first partner case maps achievements, using the same strings
                // as that partner's iOS branch.
                switch (Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:
                    {
                        switch (gcId)
                        {
                
                            case global::GameCenterProductID.Island_Escape:
                                {
                                    GameCenterProductID = "achievement01";

                                }break;
                            case global::GameCenterProductID.Go_with_the_Floe:
                                {
                                    GameCenterProductID = "achievement02";

                                }break;
                            case global::GameCenterProductID.Work_of_Art:
                                {
                                    GameCenterProductID = "achievement03";

                                }break;
                            case global::GameCenterProductID.Iced:
                                {
                                    GameCenterProductID = "achievement04";

                                }break;
                            case global::GameCenterProductID.Combination_Lock:
                                {
                                    GameCenterProductID = "achievement05";

                                }break;
                            case global::GameCenterProductID.Combination_Circuit:
                                {
                                    GameCenterProductID = "achievement06";

                                }break;
                            case global::GameCenterProductID.Starry_Night:
                                {
                                    GameCenterProductID = "achievement07";

                                }break;
                            case global::GameCenterProductID.Bossy:
                                {
                                    GameCenterProductID = "achievement08";

                                }break;
                            case global::GameCenterProductID.Medal_of_Service:
                                {
                                    GameCenterProductID = "achievement09";

                                }break;
                            case global::GameCenterProductID.Medal_of_Valor:
                                {
                                    GameCenterProductID = "achievement11";

                                }break;
                            case global::GameCenterProductID.Medal_of_Honor:
                                {
                                    GameCenterProductID = "achievement10";

                                }break;
                            case global::GameCenterProductID.Antique_Collector:
                                {
                                    GameCenterProductID = "achievement12";

                                }break;
                            case global::GameCenterProductID.Bonjour:
                                {
                                    GameCenterProductID = "achievement13";

                                }break;
                            case global::GameCenterProductID.Mod_Squad:
                                {
                                    GameCenterProductID = "achievement14";

                                }break;
                            case global::GameCenterProductID.Cat_Crazy:
                                {
                                    GameCenterProductID = "achievement15";

                                }break;
                            case global::GameCenterProductID.Juice_Box_Hero:
                                {
                                    GameCenterProductID = "achievement16";

                                }break;
                            case global::GameCenterProductID.Mini_Master:
                                {
                                    GameCenterProductID = "achievement17";

                                }break;
                            case global::GameCenterProductID.Spotter:
                                {
                                    GameCenterProductID = "achievement18";

                                }break;
                            case global::GameCenterProductID.Cubist:
                                {
                                    GameCenterProductID = "achievement19";

                                }break;
                            case global::GameCenterProductID.Episode4Clear:
                                {
                                    // 에피4 세이브
                                    GameCenterProductID = "achievement20";
                                 
                                }break;
                        }

                    }break;

                    // Empty Amazon branch for the second partner: every achievement returns
                    // string.Empty.
                    case CompanyType.Baidu:
                    { 

                    }break;

                }

            }break;
        }

        // Never null; an unmapped combination gives string.Empty, which callers need to check
        // before reporting progress.
        return GameCenterProductID;
    }

    /// <summary>
    /// Maps a store item to the product ID registered in the current platform's store for the
    /// current partner. GetStoreItemID reads purchases back through this method, so any change to a
    /// string here also changes which item a purchased ID resolves to.
    /// </summary>
    public string GetProductId(StoreItemID sID)
    {
        // Empty by default, so a partner or item with no case yields string.Empty rather than
        // null.
        string productId = string.Empty;

        // Platform, then partner, then item, as in the achievement and leaderboard lookups.
        switch(Mng_Server.Instance.osType)
        {
            case OSType.Android:
            {
                switch(Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:
                    {
                        switch (sID)
                        {
                            case StoreItemID.None:
                                {
                                    // None gets the literal "none" rather than an empty string.
                                    // GetStoreItemID never tests None, so a purchase reporting
                                    // "none" still resolves to None, through its default.
                                    productId = "none";
                                }
                                break;
                            // For this partner the gem items and the limited packages map to
                            // product names unrelated to the enum names; LimitedPackage_Gold, for
                            // instance, maps to the sixth jam pack. The enum name is no guide to
                            // the store product.
                            case StoreItemID.TestGem10:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedhandful";
                                }
                                break;
                            case StoreItemID.TestGem60:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedjar";
                                }
                                break;
                            case StoreItemID.TestGem120:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedbox";
                                }
                                break;
                            case StoreItemID.TestGem240:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedcache";
                                }
                                break;
                            case StoreItemID.TestGem600:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedhoard";
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI4:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack";
                                }
                                break;
                            case StoreItemID.LimitedPackage_Gold:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack6";
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI5:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack2";
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI6:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack3";
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI7:
                                {
                                    productId = "com.fenrevio.fruitattacks.toughnutpack";
                                }
                                break;
                            case StoreItemID.SpecialPurchase:
                                {
                                    productId = "com.fenrevio.fruitattacks.flashsale";
                                }
                                break;
                        }

                    }break;

                    // Every item here is spelled out as string.Empty and None has no case, so each
                    // lookup returns empty for this partner on Android. GetStoreItemID then
                    // resolves an empty ID to TestGem10, the first item it tries.
                    case CompanyType.Baidu:
                    {
                         switch (sID)
                        {
                            // StoreItemID.None has no case for Baidu or Selnelio, so it returns
                            // string.Empty there instead of "none".
                            case StoreItemID.TestGem10:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.TestGem60:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.TestGem120:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.TestGem240:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.TestGem600:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI4:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.LimitedPackage_Gold:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI5:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI6:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI7:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.SpecialPurchase:
                                {
                                    productId = string.Empty;
                                }
                                break;
                        }

                    }break;

                    case CompanyType.Selnelio:
                    {
                        switch (sID)
                        {
                            // The Selnelio Android IDs do not follow the item names; for example
                            // TestGem10 maps to "20gem" and TestGem120 to "150gem". Keep each
                            // string matched to the product registered in the store rather than to
                            // the enum name.
                            case StoreItemID.TestGem10:
                                {
                                    // This branch's IDs are short strings with no package prefix,
                                    // unlike every other filled branch in this method.
                                    productId = "20gem";
                                }
                                break;
                            case StoreItemID.TestGem60:
                                {
                                    productId = "60gem";
                                }
                                break;
                            case StoreItemID.TestGem120:
                                {
                                    productId = "150gem";
                                }
                                break;
                            case StoreItemID.TestGem240:
                                {
                                    productId = "350gem";
                                }
                                break;
                            case StoreItemID.TestGem600:
                                {
                                    productId = "1000gem";
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI4:
                                {
                                    productId = "pack1";
                                }
                                break;
                            case StoreItemID.LimitedPackage_Gold:
                                {
                                    productId = "pack5";
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI5:
                                {
                                    productId = "pack2";
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI6:
                                {
                                    productId = "pack3";
                                }
                                break;
                            case StoreItemID.LimitedPackage_SATI7:
                                {
                                    productId = "pack4";
                                }
                                break;
                            case StoreItemID.SpecialPurchase:
                                {
                                    productId = "pack6";
                                }
                                break;
                        }

                    }break;
                }

            }break;

            // The Fenrevio product IDs here are the same strings as on Android and Amazon.
            case OSType.iOS:
            {
                // iOS is the only platform where the second partner has store product IDs.
                switch(Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:
                    {
                        switch(sID)
                        {
                            // As on Android and Amazon for this partner, None maps to the literal
                            // "none".
                            case StoreItemID.None:
                                {
                                    productId = "none";
                                }break;
                            case StoreItemID.TestGem10:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedhandful";

                                }break;
                            case StoreItemID.TestGem60:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedjar";

                                }break;
                            case StoreItemID.TestGem120:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedbox";

                                }break;
                            case StoreItemID.TestGem240:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedcache";

                                }break;
                            case StoreItemID.TestGem600:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedhoard";

                                }break;
                            case StoreItemID.LimitedPackage_SATI4:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack";

                                }break;
                            case StoreItemID.LimitedPackage_Gold:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack6";

                                }break;
                            case StoreItemID.LimitedPackage_SATI5:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack2";

                                }break;
                            case StoreItemID.LimitedPackage_SATI6:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack3";

                                }break;
                            case StoreItemID.LimitedPackage_SATI7:
                                {
                                    productId = "com.fenrevio.fruitattacks.toughnutpack";

                                }break;
                            case StoreItemID.SpecialPurchase:
                                {
                                    productId = "com.fenrevio.fruitattacks.flashsale";

                                }break;
                        }

                    }break;

                    // Second partner on iOS: it sets None and every item except
                    // LimitedPackage_SATI4, whose entry below is empty.
                    case CompanyType.Baidu:
                    {
                        switch(sID)
                        {
                            case StoreItemID.None:
                                {
                                    productId = "none";
                                }break;
                            case StoreItemID.TestGem10:
                                {
                                    productId = "com.baidumgame.sgqx.pay6";

                                }break;
                            case StoreItemID.TestGem60:
                                {
                                    productId = "com.baidumgame.sgqx.pay12";

                                }break;
                            case StoreItemID.TestGem120:
                                {
                                    productId = "com.baidumgame.sgqx.pay30";

                                }break;
                            case StoreItemID.TestGem240:
                                {
                                    productId = "com.baidumgame.sgqx.pay68";

                                }break;
                            case StoreItemID.TestGem600:
                                {
                                    productId = "com.baidumgame.sgqx.pay128";

                                }break;
                            case StoreItemID.LimitedPackage_SATI4:
                                {
                                    // The one empty entry in this branch. With this partner on
                                    // iOS, GetStoreItemID resolves an empty ID to
                                    // LimitedPackage_SATI4, because the five gem IDs tested before
                                    // it are all non-empty.
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.LimitedPackage_Gold:
                                {
                                    productId = "com.baidumgame.sgqx.pay130";

                                }break;
                            case StoreItemID.LimitedPackage_SATI5:
                                {
                                    productId = "com.baidumgame.sgqx.pay230";

                                }break;
                            case StoreItemID.LimitedPackage_SATI6:
                                {
                                    productId = "com.baidumgame.sgqx.pay330";

                                }break;
                            case StoreItemID.LimitedPackage_SATI7:
                                {
                                    productId = "com.baidumgame.sgqx.sati7Test";
								}break;
                            case StoreItemID.SpecialPurchase:
                                {
                                    productId = "com.baidumgame.sgqx.pay66";
                                }
                                break;
                        }

                    }break;

                    // Third partner on iOS: ten items have IDs, and they differ from the same
                    // partner's Android strings, so each product must be registered in both stores
                    // under its own platform's form.
                    case CompanyType.Selnelio:
                    {
                        switch(sID)
                        {
                            
                            // Selnelio on iOS has no case for StoreItemID.None, so None returns
                            // string.Empty here.
                            case StoreItemID.TestGem10:
                                {
                                    productId = "com.meldatia.gem20";
                                    
                                }break;
                            case StoreItemID.TestGem60:
                                {
                                    productId = "com.meldatia.gem60";
                                    
                                }break;
                            case StoreItemID.TestGem120:
                                {
                                    productId = "com.meldatia.gem150";
                                    
                                }break;
                            case StoreItemID.TestGem240:
                                {
                                    productId = "com.meldatia.gem300";
                                    
                                }break;
                            case StoreItemID.TestGem600:
                                {
                                    productId = "com.meldatia.gem1000";
                                    
                                }break;
                            case StoreItemID.LimitedPackage_SATI4:
                                {
                                    productId = "com.meldatia.pack_sati4";
                               
                                }break;
                            case StoreItemID.LimitedPackage_Gold:
                                {
                                    productId = "com.meldatia.jampack";
                                    
                                }break;
                            case StoreItemID.LimitedPackage_SATI5:
                                {
                                    productId = "com.meldatia.pack_sati5";
                                    
                                }break;
                            case StoreItemID.LimitedPackage_SATI6:
                                {
                                    productId = "com.meldatia.pack_sati6";
                                    
                                }break;
                            case StoreItemID.LimitedPackage_SATI7:
                                {
                                    productId = "com.meldatia.pack_sati7";
                                    
                                }break;
                            case StoreItemID.SpecialPurchase:
                                {
                                    productId = "com.meldatia.specialpack";
                                    
                                }break;
                        }

                    }break;
                }

            }break;

            // Amazon has no Selnelio case, so every item returns string.Empty for that partner on
            // Amazon.
            case OSType.Amazon:
            {
                // Only the first partner has Amazon product IDs; the second partner's branch below
                // is all empty.
                switch(Mng_Server.Instance.company)
                {
                    case CompanyType.Fenrevio:
                    {
                        switch(sID)
                        {
                            // None maps to "none" here as it does for this partner on the other
                            // two platforms.
                            case StoreItemID.None:
                                {
                                    productId = "none";
                                }break;
                            case StoreItemID.TestGem10:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedhandful";

                                }break;
                            case StoreItemID.TestGem60:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedjar";

                                }break;
                            case StoreItemID.TestGem120:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedbox";

                                }break;
                            case StoreItemID.TestGem240:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedcache";

                                }break;
                            case StoreItemID.TestGem600:
                                {
                                    productId = "com.fenrevio.fruitattacks.gemseedhoard";

                                }break;
                            case StoreItemID.LimitedPackage_SATI4:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack";

                                }break;
                            case StoreItemID.LimitedPackage_Gold:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack6";

                                }break;
                            case StoreItemID.LimitedPackage_SATI5:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack2";

                                }break;
                            case StoreItemID.LimitedPackage_SATI6:
                                {
                                    productId = "com.fenrevio.fruitattacks.jampack3";

                                }break;
                            case StoreItemID.LimitedPackage_SATI7:
                                {
                                    productId = "com.fenrevio.fruitattacks.toughnutpack";

                                }break;
                            case StoreItemID.SpecialPurchase:
                                {
                                    productId = "com.fenrevio.fruitattacks.flashsale";

                                }break;
                        }

                    }break;

                    case CompanyType.Baidu:
                    {
                        switch(sID)
                        {
                            // Each assignment repeats the string.Empty default, and None has no
                            // case, so None also returns string.Empty for this partner on Amazon.
                            // As on Android, GetStoreItemID resolves an empty ID to TestGem10.
                            case StoreItemID.TestGem10:
                                {
                                    productId = string.Empty;
                                }
                                break;
                            case StoreItemID.TestGem60:
                                {
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.TestGem120:
                                {
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.TestGem240:
                                {
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.TestGem600:
                                {
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.LimitedPackage_SATI4:
                                {
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.LimitedPackage_Gold:
                                {
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.LimitedPackage_SATI5:
                                {
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.LimitedPackage_SATI6:
                                {
                                    productId = string.Empty;

                                }break;
                            case StoreItemID.LimitedPackage_SATI7:
                                {
                                    productId = string.Empty;
								}break;
                            case StoreItemID.SpecialPurchase:
                                {
                                    productId = string.Empty;
                                }
                                break;
                        }
                    }break;
                }

            }break;
        }

        // Never null: every branch assigns a literal or string.Empty.
        return productId;
    }

    /// <summary>
    /// Reverse lookup: compares the store's product ID against GetProductId for each sellable item
    /// in a fixed order and returns the first match, or None when nothing matches.
    /// </summary>
    public StoreItemID GetStoreItemID(string ProductId)
    {
        // None is the fallback, so an unknown ID, a null ID and the literal "none" all come back
        // as None; None itself is never tested below.
        StoreItemID store_item_id = StoreItemID.None;

        // Each test calls GetProductId afresh, which re-reads Mng_Server's platform and partner,
        // so the answer is right only while those still match the store that issued ProductId.
        // String == compares ordinally and case-sensitively, so a differently cased ID does not
        // match.
        if (ProductId == this.GetProductId(StoreItemID.TestGem10))
        {
            store_item_id = StoreItemID.TestGem10;
        }
        else if (ProductId == this.GetProductId(StoreItemID.TestGem60))
        {
            store_item_id = StoreItemID.TestGem60;
        }
        else if (ProductId == this.GetProductId(StoreItemID.TestGem120))
        {
            // Example: on Android with the third partner, ProductId "150gem" fails the TestGem10
            // test ("20gem") and the TestGem60 test ("60gem"), then matches here, giving
            // TestGem120.
            store_item_id = StoreItemID.TestGem120;
        }
        else if (ProductId == this.GetProductId(StoreItemID.TestGem240))
        {
            store_item_id = StoreItemID.TestGem240;
        }
        else if (ProductId == this.GetProductId(StoreItemID.TestGem600))
        {
            store_item_id = StoreItemID.TestGem600;
        }
        else if (ProductId == this.GetProductId(StoreItemID.LimitedPackage_SATI4))
        {
			// Order matters: when two items share an ID, the earlier test wins. For the second
			// partner on iOS, an empty ProductId first matches here and returns
			// LimitedPackage_SATI4.
			store_item_id = StoreItemID.LimitedPackage_SATI4;
        }
        else if (ProductId == this.GetProductId(StoreItemID.LimitedPackage_Gold))
        {
			store_item_id = StoreItemID.LimitedPackage_Gold;
        }
        else if (ProductId == this.GetProductId(StoreItemID.LimitedPackage_SATI5))
        {
			store_item_id = StoreItemID.LimitedPackage_SATI5;
        }
        else if (ProductId == this.GetProductId(StoreItemID.LimitedPackage_SATI6))
        {
			store_item_id = StoreItemID.LimitedPackage_SATI6;
        }
        else if (ProductId == this.GetProductId(StoreItemID.LimitedPackage_SATI7))
        {
			store_item_id = StoreItemID.LimitedPackage_SATI7;
        }
        else if (ProductId == this.GetProductId(StoreItemID.SpecialPurchase))
        {
           // SpecialPurchase is the last test; an ID that matches nothing above leaves
           // store_item_id at None.
           store_item_id = StoreItemID.SpecialPurchase;
        }

        // The caller cannot tell from this value alone whether ProductId was unknown or really
        // mapped to None.
        return store_item_id;
    }

    /// <summary>
    /// Returns the store page link for the current platform and partner. Baidu, and any combination
    /// without a case such as Selnelio on Amazon, returns string.Empty.
    /// </summary>
    public string GetAppStoreLink()
    {
        // Empty default: covers the second partner's explicit empty cases and any platform or
        // partner with no case.
        string strLink = string.Empty;

        // Platform first, then partner, like the ID lookups; nothing here is cached, so the link
        // follows Mng_Server's current values.
        switch (Mng_Server.Instance.osType)
        {
            case OSType.Android:
                {
                    switch (Mng_Server.Instance.company)
                    {
                        case CompanyType.Fenrevio:
                            {
						strLink = "https://store-link.example/android";

                            }
                            break;

                        // Assigning string.Empty changes nothing from the default; it only makes
                        // this partner's missing Android link visible in the switch.
                        case CompanyType.Baidu:
                            {
						strLink = string.Empty;


                            }
                            break;

                        // The third partner's Android page is a Google Play listing for its own
                        // package, separate from the first partner's entry.
                        case CompanyType.Selnelio:
                            {
                                strLink = "https://play.google.com/store/apps/details?id=com.Selnelio.FruitAttacks.Kor";
                            }
                            break;
                    }

                }
                break;

            case OSType.iOS:
                {
                    switch (Mng_Server.Instance.company)
                    {
                        case CompanyType.Fenrevio:
                            {
						strLink = "https://store-link.example/ios";

                            }
                            break;

                        case CompanyType.Baidu:
                            {
						strLink = string.Empty;

                            }
                            break;

                        case CompanyType.Selnelio:
                            {
						strLink = "https://itunes.apple.com/app/idYOUR_APPLE_APP_ID?mt=8";
                            }
                            break;
                    }

                }
                break;

            // On Amazon the cases cover only the first two partners.
            case OSType.Amazon:
                {
                    switch (Mng_Server.Instance.company)
                    {
                        case CompanyType.Fenrevio:
                            {
						// The Amazon entry uses an app-scheme URI with a package query rather than
						// a web page, so opening it depends on the device handling that scheme.
						strLink = "amzn://apps/android?p=com.fenrevio.fruitattacks.amazon";

                            }
                            break;

                        case CompanyType.Baidu:
                            {
						strLink = string.Empty;

                            }
                            break;
                    }

                }
                break;
        }
        // Never null; callers should check for an empty string before trying to open it.
        return strLink;
    }


    /// <summary>
    /// Returns the push-messaging sender ID chosen by partner alone; osType is never read, so the
    /// Android, iOS and Amazon builds of one partner share a sender ID.
    /// </summary>
    public string GetSenderID()
    {
        string strID = string.Empty;

        // The second partner has no case, so it gets string.Empty, as does any other CompanyType
        // value.
        switch (Mng_Server.Instance.company)
        {
            case CompanyType.Fenrevio:
                {
                    strID = "YOUR_GCM_SENDER_ID_1";
                }
                break;

            case CompanyType.Selnelio:
			{
				strID = "YOUR_GCM_SENDER_ID_2";
            }
            break;
        }


        // Never null: either one of the two literals or the string.Empty default.
        return strID;
    }
}
