using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Mng_Cartoon : MonoBehaviour
{
    private static Mng_Cartoon s_Instance = null;

    /* This defines a static instance property that attempts to find the manager object in the scene and
     * returns it to the caller. */
    public static Mng_Cartoon instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(Mng_Cartoon)) as Mng_Cartoon;
            }
            return s_Instance;
        }
    }

    bool isTouch;

    int nextSceneNumber;

    void Awake()
    {
        // Scales to the screen height against a 1136-pixel base, e.g. 1920 / 1136 * 1.07 gives
        // about 1.81.
        gameObject.transform.localScale = Vector3.one * (Screen.height / 1136f) * 1.07f;
    }

    void Start()
    {
        if (Mng_Sound.Instance != null)
            Mng_Sound.Instance.Mute();

        if (Setting.isCartoonFirst == true)
            Cartoon01Start();
        else
        {
            // Cartoon 
            int PlayerPrefsCartoon = PlayerPrefs.GetInt("Cartoon", 0);
            // Values 1, 2 and anything not listed start no cartoon and load no scene.
            if (PlayerPrefsCartoon == 3)
                Cartoon03Start();
            else if (PlayerPrefsCartoon == 4)
                Cartoon04Start();
            else if (PlayerPrefsCartoon == 5)
                Cartoon05Start();
            else if (PlayerPrefsCartoon == 6)
                Cartoon06Start();
            else if (PlayerPrefsCartoon == 7)
                Cartoon07Start();
            else if (PlayerPrefsCartoon == 8)
                Cartoon08Start();
            else if (PlayerPrefsCartoon == 9)
                Cartoon09Start();
            else if (PlayerPrefsCartoon == 10)
                Cartoon10Start();
            else if (PlayerPrefsCartoon == 0)
            {
                // Nothing to play, so go straight to scene 4.
                nextSceneNumber = 4;
                NextScene();
            }
        }
    }

    void FixedUpdate()
    {
        // Runs every physics step, so isTouch keeps one held touch or key from calling Skip again;
        // it is never cleared, so only one skip can happen per scene.
        if (Input.touchCount > 0 || Input.GetKeyDown(KeyCode.Space))
        {
            if (Setting.isCartoonFirst == false)
            {
                // During replays only a touch in the bottom-right corner skips: the right fifth of
                // the width and the bottom eighth of the height, e.g. x > 864 and y < 240 on a
                // 1080x1920 screen.
                if (Input.mousePosition.x > (Screen.width / 5.0f * 4.0f))
                {
                    if (Input.mousePosition.y < Screen.height / 8.0f)
                    {
                        if (isTouch == true)
                            return;
                        isTouch = true;
                        Skip();
                    }
                }
            }
            else
            {
                if (isTouch == true)
                    return;
                isTouch = true;
                Skip();
            }
        }
    }

    public void Skip()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        // Stops CartoonCoroutine so it cannot call NextScene a second time after the skip.
        StopAllCoroutines();
        NextScene();
    }

    void NextScene()
    {
        // Stops every one-shot sound still playing so cartoon audio does not carry into the next
        // scene.
        OneShot_Audio[] audio = FindObjectsOfType(typeof(OneShot_Audio)) as OneShot_Audio[];
        for (int i = 0; i < audio.Length; i++)
            audio[i].Die();

        Next();
    }

    public void Next()
    {
        StartCoroutine(SceneChange(nextSceneNumber));
    }

    IEnumerator SceneChange(int nextSceneNum)
    {
        yield return Application.LoadLevelAsync(nextSceneNum);
    }

    public void Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        FADebug.Log(trackIndex + " " + state.GetCurrent(trackIndex) + ": event " + e + ", " + e.Int);

        // The sound file name is "<current track entry>_<event>", looked up under
        // Sounds/UI/Cartoon.
        string sound = string.Format("{0}_{1}", state.GetCurrent(trackIndex), e.ToString());
        PlaySound(sound);
    }

    bool IsNext = false;

    public void Complete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        IsNext = true;
    }

    void SetEvent(SkeletonAnimation sk)
    {
        sk.state.Event += Event;
        sk.state.Complete += Complete;
        IsNext = false;
    }

    void PlaySound(string sound)
    {
        string path = string.Format("Sounds/UI/Cartoon/{0}", sound);
        FrequencyFunction.OneShotAudio(path);
    }

    void Cartoon01Start()
    {
        // FirstCartoonFlag
        if (Setting.FirstCartoonReplayFlag == true)
        {
            Setting.FirstCartoonReplayFlag = false;
            Setting.isCartoonFirst = false;
            Setting.NextSceneFlag = 1;
            Setting.MainSceneState = 0;
            nextSceneNumber = 4;
        }
        else
            nextSceneNumber = 1;

        Dictionary<string, GameObject> CartoonChilds = new Dictionary<string, GameObject>();

        GameObject CartoonTemp = Instantiate(Resources.Load("Prefabs/Cartoon/Cartoon01", typeof(GameObject))) as GameObject;
        CartoonTemp.transform.localScale = Vector3.one * (Screen.height / 1136f) * 1.07f;

        SkeletonAnimation temp;

        SkeletonAnimation[] Cartoon = CartoonTemp.GetComponentsInChildren<SkeletonAnimation>(true);

        for (int j = 0; j < Cartoon.Length; j++)
        {
            // Selection sort on the number after the first '_' in each child name, so "X_2" plays
            // before "X_10". A name with no '_' or a non-numeric part throws here.
            for (int i = j; i < Cartoon.Length; i++)
            {
                if (int.Parse(Cartoon[j].name.Split('_')[1]) > int.Parse(Cartoon[i].name.Split('_')[1]))
                {
                    temp = Cartoon[i];
                    Cartoon[i] = Cartoon[j];
                    Cartoon[j] = temp;
                }
            }
            // Keys become the animation names, "Openning01" for the lowest-numbered child, then
            // "Openning02" and so on, so each child must hold an animation with that name.
            CartoonChilds.Add("Openning0" + (j + 1), Cartoon[j].gameObject);
        }

        StartCoroutine(CartoonCoroutine(CartoonChilds));
    }

    void Cartoon03Start()
    {
        StartCartoon(0, 1, 4, "Prefabs/Cartoon/Cartoon03", "cartoon1_ed");
    }

    void Cartoon04Start()
    {
        StartCartoon(0, 0, 4, "Prefabs/Cartoon/Cartoon04", "cartoon2_op");
    }


    void Cartoon05Start()
    {
        StartCartoon(0, 1, 4, "Prefabs/Cartoon/Cartoon05", "cartoon2_ed");
    }

    void Cartoon06Start()
    {
        StartCartoon(0, 0, 4, "Prefabs/Cartoon/Cartoon06", "cartoon3_op");
    }

    void Cartoon07Start()
    {
        StartCartoon(0, 1, 4, "Prefabs/Cartoon/Cartoon07", "cartoon3_ed");
    }

    void Cartoon08Start()
    {
        StartCartoon(0, 1, 4, "Prefabs/Cartoon/Cartoon08", "ed");

    }

    void Cartoon09Start()
    {
        StartCartoon(0, 0, 4, "Prefabs/Cartoon/Cartoon09", "cartoon4_op");
    }

    void Cartoon10Start()
    {
        // Keeps the current NextSceneFlag rather than setting a fixed one.
        StartCartoon(8, Setting.NextSceneFlag, 5, "Prefabs/Cartoon/Cartoon10", "cartoon4_ed");
    }

    void StartCartoon(int PlayerPrefsNum, int nextSceneFlag, int nextscenenumber, string path, string animation)
    {
        // Stores the slot to play next time; Cartoon10 writes 8 and every other cartoon writes 0.
        PlayerPrefs.SetInt("Cartoon", PlayerPrefsNum);

        GameObject CartoonTemp = Instantiate(Resources.Load(path, typeof(GameObject))) as GameObject;
        CartoonTemp.transform.localScale = Vector3.one * (Screen.height / 1136f) * 1.07f;

        Dictionary<string, GameObject> CartoonChilds = new Dictionary<string, GameObject>();

        CartoonChilds.Add(animation, CartoonTemp);

        Setting.NextSceneFlag = nextSceneFlag;
        nextSceneNumber = nextscenenumber;

        StartCoroutine(CartoonCoroutine(CartoonChilds));
    }

    IEnumerator CartoonCoroutine(Dictionary<string, GameObject> CartoonChilds)
    {
        int index = 0;

        // Relies on the dictionary giving entries back in insertion order, which the sorted loop
        // above sets up.
        foreach (KeyValuePair<string, GameObject> Cartoon in CartoonChilds)
        {
            GameObject CurrentGO = Cartoon.Value;
            CurrentGO.SetActive(true);

            foreach (KeyValuePair<string, GameObject> GameObj in CartoonChilds)
            {
                if (GameObj.Value != CurrentGO)
                {
                    GameObj.Value.SetActive(false);
                }
            }

            SkeletonAnimation tempSK = CurrentGO.GetComponent<SkeletonAnimation>();
            // Handlers are added each time a clip starts and never removed, so a skeleton reused
            // in a later pass would fire Event and Complete twice.
            SetEvent(tempSK);

            tempSK.state.SetAnimation(0, Cartoon.Key, false);

            while (true)
            {
                // Complete sets IsNext for whichever skeleton finishes; SetEvent clears it before
                // each clip, so the wait lasts for one clip only.
                if (IsNext == true)
                    break;

                yield return new WaitForFixedUpdate();
            }

            index++;
            // Leaves the loop after the last entry so NextScene below runs exactly once.
            if (index >= CartoonChilds.Count)
                break;
        }

        NextScene();
    }
}
