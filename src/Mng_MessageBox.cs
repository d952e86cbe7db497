/*
 * Keeps one scene-wide manager that opens pooled message-box popups and tracks which ones are
 * open. Boxes are created in advance from Resources folders as inactive children of this object.
 * Each Create method fetches a box by name through GetPooledObject, places it and calls the box's
 * own Init. Open popups enter through PopupStart_BlackScreenPosition and leave through
 * PopupEnd_BlackScreenPosition. These two methods share two index-aligned lists and keep
 * Effect_Fade's background, its assigned script and its z position matched to the popup with the
 * lowest z. Several Create methods first roll a one-in-two chance to show a limited-package box
 * instead of the one requested.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Mng_MessageBox : MonoBehaviour
{	
	#region Singleton
	/// <summary>
	/// Cached by the instance getter and cleared on application quit, so a later lookup searches
	/// the scene again.
	/// </summary>
	private static Mng_MessageBox s_Instance = null;
	/// <summary>
	/// Searches the scene for the first Mng_MessageBox on first access, or whenever the cached one
	/// has been destroyed, because destroyed Unity objects compare equal to null. It returns null
	/// when none exists.
	/// </summary>
	public static Mng_MessageBox instance
	{
		get 
		{
			if (s_Instance == null) 
			{
				s_Instance = FindObjectOfType(typeof(Mng_MessageBox)) as Mng_MessageBox;
			}
			
			return s_Instance; 
		}
	}
	#endregion

	/// <summary>
	/// Parents this object under the ResolutionController if the scene has one, then destroys every
	/// other Mng_MessageBox game object so that only the instance running this Start remains.
	/// </summary>
	private void Start()
	{
		// 언제나 해상도를 맞추기 위해 부모를 연결.
		ResolutionController rc = FindObjectOfType(typeof(ResolutionController)) as ResolutionController;
		if (rc != null)
		{
			transform.parent = rc.transform;
			// Assigning transform.parent keeps the world scale, so the local scale is reset
			// afterwards and the object takes on the parent's scale unchanged.
			transform.localScale = Vector3.one;
		}
		
		// Whichever copy runs Start first destroys all the others, including any copy that was
		// already in the scene before this one.
		Mng_MessageBox[] mng_mb = FindObjectsOfType(typeof(Mng_MessageBox)) as Mng_MessageBox[];
		if (mng_mb != null)
		{
			if (mng_mb.Length > 1)
			{
				for (int i = 0; i < mng_mb.Length; i++)
				{
					if (mng_mb[i] != this)
					{
						Destroy(mng_mb[i].gameObject);
					}
				}
			}
		}
	}
	
	void OnApplicationQuit()
	{
		s_Instance = null; 
	}

	
	#region 팝업 관련
	/// <summary>
	/// listPopup and listScript are parallel lists: entry i of listScript belongs to popup i, so
	/// every add, remove and swap changes both at the same index. After each PopupStart call they
	/// are ordered by descending world z, which puts the popup with the smallest z last.
	/// </summary>
	private List<GameObject> listPopup = new List<GameObject>();
	private List<MonoBehaviour> listScript = new List<MonoBehaviour>();
	
	/// <summary>
	/// Registers popup mb and its script, orders the open popups by z and updates Effect_Fade. It
	/// fades the background in for the first popup or for a strong alpha, gives Effect_Fade the
	/// script of the lowest-z popup and places it 0.1 above that popup's z. Passing
	/// IsNotAddedBackBtnStack as true skips the back-button stack entry.
	/// </summary>
	public void PopupStart_BlackScreenPosition(GameObject mb, float alpha, MonoBehaviour script, bool IsNotAddedBackBtnStack = false)
	{			
		// Destroyed popups are dropped first, so the duplicate test and the z comparisons below
		// never read a dead entry.
		CheckEmptyListPopup();
		
		// 리스트에 등록되어 있는지 확인
		bool Flag = false;
		// A popup that is already registered returns before the back-button stack or the lists
		// change, so a second call for the same object adds nothing.
		for (int i = 0; i < listPopup.Count; i++)
		{
			if (mb == listPopup[i])
			{
				Flag = true;
				break;
			}//if (mb == listPopup[i])
		}//for (int i = 0; i < listPopup.Count; i++)
		
		// 이미 리스트에 등록이 되어 있다. 즉, 이벤트를 처리하기전에 replay 가 또 실행되었다.
		if (Flag)
		{
			return;
		}
		
		if (IsNotAddedBackBtnStack == false)
		{
			#region 골드 마켓을 코인으로 수정 작업 - 헬퍼
			string key = "Off";
			
			if (BackButtonManager.Instance != null)
			{
				// The back-button stack gets its entry before the lists change. The key sent with
				// the popup is the fixed string set just above.
				BackButtonManager.Instance.AddStack(new BackState(mb, key));
			}
			#endregion
		}
		
		// 리스트에 넣기
		listPopup.Add(mb);
		
		// MonoBehaviour script 도 리스트에 넣기
		listScript.Add(script);
		
		// 리스트 정렬
		for (int i = 0; i < listPopup.Count; i++)		
		{
			// Exchange sort: for each i, the inner pass swaps in any later popup with a larger z,
			// so slot i ends up holding the largest remaining z and the list runs from largest to
			// smallest z. Example: z values -1, -3, -2 end as -1, -2, -3. Both lists are swapped
			// together to stay aligned.
			for (int j = i; j < listPopup.Count; j++)
			{
				if (listPopup[i].transform.position.z < listPopup[j].transform.position.z)
				{
					GameObject tmp = listPopup[i];
					listPopup[i] = listPopup[j];
					listPopup[j] = tmp;
					
					MonoBehaviour tmp2 = listScript[i];
					listScript[i] = listScript[j];
					listScript[j] = tmp2;
				}
			}
		}
		
		// 팝업이 열리기 전에는 배경이 없었다. 그렇기 때문에 배경을 열어야한다.
		// 알파값 0.3이상은 인앱상품팝업때문에 넣음.
		if (listPopup.Count == 1 || alpha > 0.3f)
		{
			// The fade-in runs for 0.3 seconds up to the given alpha. When a popup is added on top
			// of others with an alpha of 0.3 or below, the background is left as it is.
			if (Effect_Fade.Instance != null)
			{
				Effect_Fade.Instance.StartFadeIn(0.3f, alpha);
			}
		}
		
		// 현재 열려있는 팝업중에서 가장 z값이 낮은 팝업의 script를 Effect_Fade 에 설정한다.
		float lowestScriptZPos = listPopup[0].transform.position.z;
		// The search starts from the first popup and walks the rest. Because the test uses >=,
		// ties go to the later index, so after the descending sort the chosen script is the last
		// entry's. With z -1, -2, -3 the script of the -3 popup is set.
		if (Effect_Fade.Instance != null)
		{
			Effect_Fade.Instance.SetScript(listScript[0]);
		}
		if (listPopup.Count > 1)
		{
			for (int i = 1; i < listPopup.Count; i++)
			{
				if (lowestScriptZPos >= listPopup[i].transform.position.z)
				{
					lowestScriptZPos = listPopup[i].transform.position.z;
					if (Effect_Fade.Instance != null)
					{
						Effect_Fade.Instance.SetScript(listScript[i]);
					}
				}
			}
		}
		
		// 이펙트 fade 위치는 항상 마지막으로 오픈된 팝업의 z값보다 0.1 낮다.
		if (Effect_Fade.Instance != null)
		{
			// With the lowest z at -3 the fade sits at z -2.9, which is 0.1 greater than the
			// lowest popup. Its x and y are reset to 0 each time.
			Effect_Fade.Instance.transform.position = new Vector3(0, 0, lowestScriptZPos + 0.1f);
		}
	}
	
	/// <summary>
	/// Unregisters one popup. If none remain it fades the background out; otherwise it moves
	/// Effect_Fade to the lowest-z popup that is left. It removes the last entry, which after the
	/// sort in PopupStart is the popup with the smallest z, and it does not search for a particular
	/// object. On an empty list it does nothing.
	/// </summary>
	public void PopupEnd_BlackScreenPosition()
	{
		CheckEmptyListPopup();
		
		if (listPopup.Count <= 0)
		{
			return;
		}//if (listPopup.Count <= 0)		
		
		// 리스트에서 제거
		listPopup.RemoveAt(listPopup.Count - 1);
		listScript.RemoveAt(listScript.Count - 1);
		
		// 기존에 열려있는 팝업이 하나도 없으면 배경 이펙트를 지운다.
		if (listPopup.Count <= 0)
		{
			if (Effect_Fade.Instance != null)
			{
				// The fade-out takes 0.1 seconds down to alpha 0. The script reference is then
				// cleared so Effect_Fade holds nothing from the closed popups.
				Effect_Fade.Instance.StartFadeOut(0.1f, 0);
			}
			
			if (Effect_Fade.Instance != null)
			{
				Effect_Fade.Instance.ClearScript();
			}
		}
		else
		{
			// 현재 열려있는 팝업중에서 가장 z값이 낮은 팝업의 script를 Effect_Fade 에 설정한다.
			float lowestScriptZPos = listPopup[0].transform.position.z;
			// Repeats the lowest-z search from PopupStart over the popups that remain, with the
			// same tie rule and the same 0.1 offset below.
			if (Effect_Fade.Instance != null)
			{
				Effect_Fade.Instance.SetScript(listScript[0]);
			}
			if (listPopup.Count > 1)
			{
				for (int i = 1; i < listPopup.Count; i++)
				{
					if (lowestScriptZPos >= listPopup[i].transform.position.z)
					{
						lowestScriptZPos = listPopup[i].transform.position.z;
						if (Effect_Fade.Instance != null)
						{
							Effect_Fade.Instance.SetScript(listScript[i]);
						}
					}
				}
			}
			
			// 이펙트 fade 위치는 항상 마지막으로 오픈된 팝업의 z값보다 0.1 낮다.
			if (Effect_Fade.Instance != null)
			{
				Effect_Fade.Instance.transform.position = new Vector3(0, 0, lowestScriptZPos + 0.1f);
			}
		}
	}
	
	/// <summary>
	/// Removes every entry whose popup has been destroyed, together with the matching script entry.
	/// After each removal the scan restarts at index 0, because RemoveAt shifts the later items
	/// down. The loop ends on the first full pass that finds no null. Example: [A, null, null, B]
	/// takes three passes to become [A, B].
	/// </summary>
	private void CheckEmptyListPopup()
	{
		bool DeleteFlag = false;
		while (true)
		{
			DeleteFlag = false;
			for (int i = 0; i < listPopup.Count; i++)
			{
				if (listPopup[i] == null)
				{
					DeleteFlag = true;
					// 리스트에서 지운다.
					listPopup.RemoveAt(i);
					listScript.RemoveAt(i);
					break;
				}
			}//for (int i = 0; i < listPopup.Count; i++)
			
			if (DeleteFlag == false)
			{
				break;
			}
		}//while (true)
	}
	
	/// <summary>
	/// Forgets all open popups at once and clears Effect_Fade's script, without fading the
	/// background or touching the back-button stack.
	/// </summary>
	public void ListPopupClear()
	{
		listPopup.Clear();
		listScript.Clear();
		Effect_Fade.Instance.ClearScript();
	}
	#endregion
	
	#region 프리풀 관련
	/// <summary>
	/// Chooses which pool list a loaded box is recorded in, so PoolOutObject can destroy each group
	/// separately: Common goes to GamePoolObject, Main to MainPoolObject and Home to
	/// HomePoolObject.
	/// </summary>
	public enum BoxLocation {Common = 0, Main, Home}
	/// <summary>
	/// GetPooledObject searches these folders, in this order, when a box is not found in folder 2.
	/// </summary>
	static readonly string[] PoolFolders = { "0", "1", "1_1" };	// 풀링되는 폴더 (Mng_Preloading, Mng_Loading)
	private List<GameObject> GamePoolObject = new List<GameObject>();
	private List<GameObject> MainPoolObject = new List<GameObject>();
	private List<GameObject> HomePoolObject = new List<GameObject>();
	/// <summary>
	/// Loads every GameObject prefab under Prefabs/MessageBox/ plus path into the given pool across
	/// several frames. The work runs in a coroutine, so the boxes are not yet available when this
	/// method returns.
	/// </summary>
	public void ObjectPooling(string path, BoxLocation box)
	{
		StartCoroutine(PoolCoroutine("Prefabs/MessageBox/"+path, box));
	}
	
	/// <summary>
	/// Destroys the pooled boxes of each group whose flag is true and empties that group's list. It
	/// then unloads unused assets and forces a garbage collection, and it does this even when all
	/// three flags are false.
	/// </summary>
	public void PoolOutObject(bool IsDestroy_InGame, bool IsDestroy_InMain, bool IsDestroy_InHome)
	{
		if (IsDestroy_InGame == true)
		{
			for (int i = 0; i < GamePoolObject.Count; i++)
			{
				// DestroyImmediate removes the objects at once, so within this same call the
				// entries already compare equal to null in the loop below.
				DestroyImmediate(GamePoolObject[i]);
			}
			// null 인 곳을 없앤다.
			while (true)
			{
				// Uses the same restart-from-zero removal as CheckEmptyListPopup. Every entry was
				// destroyed just above, so the list ends empty.
				bool deleteFlag = false;
				for (int i = 0; i < GamePoolObject.Count; i++)
				{
					if (GamePoolObject[i] == null)
					{
						deleteFlag = true;
						GamePoolObject.RemoveAt(i);
						break;
					}
				}
				
				if (deleteFlag == false)
				{
					break;
				}
			}			
		}
		
		if (IsDestroy_InMain == true)
		{
			for (int i = 0; i < MainPoolObject.Count; i++)
			{
				DestroyImmediate(MainPoolObject[i]);
			}
			// null 인 곳을 없앤다.
			while (true)
			{
				bool deleteFlag = false;
				for (int i = 0; i < MainPoolObject.Count; i++)
				{
					if (MainPoolObject[i] == null)
					{
						deleteFlag = true;
						MainPoolObject.RemoveAt(i);
						break;
					}
				}
				if (deleteFlag == false)
				{
					break;
				}
			}
		}
		
		if (IsDestroy_InHome)
		{
			for (int i = 0; i < HomePoolObject.Count; i++)
			{
				DestroyImmediate(HomePoolObject[i]);
			}
			// null 인 곳을 없앤다.
			while (true)
			{
				bool deleteFlag = false;
				for (int i = 0; i < HomePoolObject.Count; i++)
				{
					if (HomePoolObject[i] == null)
					{
						deleteFlag = true;
						HomePoolObject.RemoveAt(i);
						break;
					}
				}
				if (deleteFlag == false)
				{
					break;
				}
			}
		}
		
		// Unloading runs after the destruction, so assets that only the destroyed boxes used can
		// be freed.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	private IEnumerator PoolCoroutine(string path, BoxLocation box)
	{
		// Resources.LoadAll returns every GameObject asset in that folder. An empty or missing
		// folder gives an empty array, and the coroutine then goes straight to the preloading
		// step.
		Object[] objs = Resources.LoadAll(path, typeof(GameObject));
	
		for (int i = 0; i < objs.Length; i++)
		{
			GameObject poolObj = Instantiate(objs[i]) as GameObject;
			// Instantiate adds a (Clone) suffix to the copy's name. Restoring the asset name lets
			// GetPooledObject find the copy by the box's name.
			poolObj.name = objs[i].name;
			
			// 부모 설정
			Transform tf = poolObj.transform;
			tf.parent = transform;
			// The new x scale is the old y times ResolutionController.heightRevision, and the new
			// y is the old x times it; z is kept. Example: (1, 2, 1) with heightRevision 0.8
			// becomes (1.6, 0.8, 1). The scale is set after parenting, so it is local to this
			// object.
			tf.localScale = new Vector3(tf.localScale.y * ResolutionController.heightRevision, tf.localScale.x * ResolutionController.heightRevision, tf.localScale.z);
			// Waiting 0.2 seconds per object spreads the loading across frames, so n prefabs take
			// about 0.2 times n seconds. During each wait the new copy is still active and is not
			// yet in any list.
			yield return new WaitForSeconds(0.2f);
			
			// Each BoxLocation value maps to one list. Whatever the value, the copy stays a child
			// of this object, and that is where GetPooledObject searches.
			if (box == BoxLocation.Common)
			{
				GamePoolObject.Add(poolObj.gameObject);	
			}
			if (box == BoxLocation.Main)
			{
				MainPoolObject.Add(poolObj.gameObject);
			}
			if (box == BoxLocation.Home)
			{
				HomePoolObject.Add(poolObj.gameObject);
			}
			
			// 비활성화
			poolObj.SetActive(false);
		}
		
		// 프리 로딩 중이라면 프리 로딩을 종료시킨다. 에러가 나도 상관없으므로 그냥 코드를 작성한다.
		Mng_Preloading mp = FindObjectOfType(typeof(Mng_Preloading)) as Mng_Preloading;
		// 스테이를 풀고 1턴 뒤에 statyFlag가 false 가 되면서 혹시 오류가 날 수도 있어서 null 체크한다.
		if (mp != null)
		{
			// This runs only after every prefab in the folder has been pooled and deactivated.
			mp.stayFlag = true;
		}		
	}
	

	/// <summary>
	/// Entry point for all the Create methods: fetches a box by name and, when one is returned,
	/// moves it to the given world position.
	/// </summary>
	public GameObject GetPooledObject(string Name, Vector3 position)
	{
		GameObject obj = GetPooledObject(Name);
		if (obj != null)
		{
			obj.transform.position = position;
		}		
		return obj;
	}
	/// <summary>
	/// Searches every transform under this object, inactive ones included, and returns the first
	/// whose name matches exactly, after activating it. An active match is returned as well, so a
	/// box that is already on screen is handed out again and re-initialised by the caller.
	/// </summary>
	private GameObject GetPooledObject(string Name)
	{
		Transform[] tfs = GetComponentsInChildren<Transform>(true);
		
		GameObject poolObj = null;
		bool flag = true;
		for (int i = 0; i < tfs.Length; i++)
		{
			if (tfs[i].name.Equals(Name))
			{
				flag = false;
				
				// 활성화
				tfs[i].gameObject.SetActive(true);
				poolObj = tfs[i].gameObject;
				break;
			}
		}
		
		// If no pooled child matches, a fresh copy is loaded from Prefabs/MessageBox/2/ (or from the
		// pool folder it ships in, when that pool is not loaded here) and parented here under the
		// box's own name, so later requests reuse it.
		if (flag)
		{
			string path = string.Format("Prefabs/MessageBox/2/{0}", Name);
			Object prefab = Resources.Load(path, typeof(GameObject));
			// Stops at the first folder where Resources.Load finds the prefab, so the earliest of
			// 0, 1 and 1_1 wins when more than one folder holds the name.
			for (int i = 0; prefab == null && i < PoolFolders.Length; i++)
				prefab = Resources.Load(string.Format("Prefabs/MessageBox/{0}/{1}", PoolFolders[i], Name), typeof(GameObject));
			GameObject go = Instantiate(prefab) as GameObject;
			go.name = Name;
			// Unlike in PoolCoroutine, the swapped and scaled value is set before parenting.
			// Assigning transform.parent afterwards keeps the world scale, so the stored local
			// scale is adjusted to this object's scale.
			go.transform.localScale = new Vector3(go.transform.localScale.y * ResolutionController.heightRevision, go.transform.localScale.x * ResolutionController.heightRevision, go.transform.localScale.z);
			go.transform.parent = transform;
			poolObj = go;
		}
		
		return poolObj;
	}
	#endregion
	
	#region 메시지박스
	/// <summary>
	/// Each Create method below follows the same path: GetPooledObject by the box's prefab name at
	/// createPoint, then the box's own component receives the arguments through Init.
	/// </summary>
	public void CreateMessageBox_Ready(Vector3 createPoint, int myMissionLevel, int myEpisode, int myStage, Vector3 animPos)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Ready", createPoint);
		MessageBox_Ready newOne = messagebox.GetComponent<MessageBox_Ready>();
		if (newOne != null)
		{
			newOne.Init(myMissionLevel, myEpisode, myStage, animPos);
		}
	}
	public void CreateMessageBox_IsHardLevel(Vector3 createPoint, int myMissionLevel, int myEpisode, int myStage, Vector3 animPos)
	{
		GameObject messagebox = GetPooledObject("MessageBox_IsHardLevel", createPoint);
		MessageBox_IsHardLevel newOne = messagebox.GetComponent<MessageBox_IsHardLevel>();
		if (newOne != null)
		{
			newOne.Init(myMissionLevel, myEpisode, myStage, animPos);
		}
	}
	public void CreateMessageBox_SelfSelectLevel(Vector3 createPoint, GameObject callback, int normalEpisode, int normalStage, int hardEpisode, int hardStage)
	{
		GameObject messagebox = GetPooledObject("MessageBox_SelfSelectLevel", createPoint);
		MessageBox_SelfSelectLevel newOne = messagebox.GetComponent<MessageBox_SelfSelectLevel>();
		if (newOne != null)
		{
			newOne.Init(callback, normalEpisode, normalStage, hardEpisode, hardStage);
		}		
	}
	
	/// <summary>
	/// Both overloads use the same MessageBox_Select prefab and pass it one or two game objects,
	/// always with true as the last argument.
	/// </summary>
	public void CreateMessageBox_Select(Vector3 createPoint, int selectNumber, GameObject nowGameObject)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Select", createPoint);
		MessageBox_Select mb = messagebox.GetComponent<MessageBox_Select>();
		if (messagebox != null)
		{
			mb.Init(selectNumber, nowGameObject, true);
		}
	}
	
	public void CreateMessageBox_Select(Vector3 createPoint, int selectNumber, GameObject nowGameObject1, GameObject nowGameObject2)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Select", createPoint);
		MessageBox_Select mb = messagebox.GetComponent<MessageBox_Select>();
		if (messagebox != null)
		{
			mb.Init(selectNumber, nowGameObject1, nowGameObject2, true);
		}
	}
	
	public void CreateMessageBox_SATI_MINISATI(Vector3 createPoint, CV.POPUP popup)
	{
		GameObject messagebox = GetPooledObject("MessageBox_SATI_MINISATI", createPoint);
		MessageBox_SATI_MINISATI mb = messagebox.GetComponent<MessageBox_SATI_MINISATI>();
		if (messagebox != null)
		{
			mb.Init(popup);
		}
	}
	
	public void CreateMessageBox_State(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_State", createPoint);
		MessageBox_State mb = messagebox.GetComponent<MessageBox_State>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_Option(Vector3 createPoint, MessageBox_Option.STATE state)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Option", createPoint);
		MessageBox_Option mb = messagebox.GetComponent<MessageBox_Option>();
		if (messagebox != null)
		{
			mb.Init(state, true);
		}
	}
	
	/// <summary>
	/// slotIndex defaults to -1 when the caller gives none. The other overload passes two slots to
	/// the same prefab instead.
	/// </summary>
	public void CreateMessageBox_Inventory(Vector3 createPoint, GameObject callbackObject, string baseFunction, int slotIndex = -1, bool AnimationFlag = true)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Inventory", createPoint);
		MessageBox_Inventory mb = messagebox.GetComponent<MessageBox_Inventory>();
		if (messagebox != null)
		{
			mb.Init(callbackObject, baseFunction, slotIndex, AnimationFlag);
		}
	}
	
	public void CreateMessageBox_Inventory(Vector3 createPoint, GameObject callbackObject, string baseFunction, int slot0, int slot1)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Inventory", createPoint);
		MessageBox_Inventory mb = messagebox.GetComponent<MessageBox_Inventory>();
		if (messagebox != null)
		{
			mb.Init(callbackObject, baseFunction, slot0, slot1);
		}
	}
	
	public void CreateMessageBox_MiniSATIPickUp(Vector3 createPoint, GameObject callbackObject)
	{
		GameObject messagebox = GetPooledObject("MessageBox_MiniSATIPickUp", createPoint);
		MessageBox_MiniSATIPickUp mb = messagebox.GetComponent<MessageBox_MiniSATIPickUp>();
		if (messagebox != null)
		{
			mb.Init(callbackObject);
		}
	}
	
	public void CreateMessageBox_MiniSATIInfo(Vector3 createPoint, int MiniSATIIndex)
	{
		GameObject messagebox = GetPooledObject("MessageBox_MiniSATIInfo", createPoint);
		MessageBox_MiniSATIInfo mb = messagebox.GetComponent<MessageBox_MiniSATIInfo>();
		if (messagebox != null)
		{
			mb.Init(MiniSATIIndex);
		}
	}
	
	public void CreateMessageBox_FusionLab(Vector3 createPoint, GameObject callbackObject)
	{
		GameObject messagebox = GetPooledObject("MessageBox_FusionLab", createPoint);
		MessageBox_FusionLab mb = messagebox.GetComponent<MessageBox_FusionLab>();
		if (messagebox != null)
		{
			mb.Init(callbackObject);
		}
	}
	
	public void CreateMessageBox_Dictionary(Vector3 createPoint, int selectNumber, GameObject nowGameObject, bool AnimationFlag = true)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Dictionary", createPoint);
		MessageBox_Dictionary mb = messagebox.GetComponent<MessageBox_Dictionary>();
		if (messagebox != null)
		{
			mb.Init(selectNumber, nowGameObject, AnimationFlag);
		}
	}
	
	public void CreateMessageBox_Refrigerator(Vector3 createPoint, GameObject callbackObject)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Refrigerator", createPoint);
		MessageBox_Refrigerator mb = messagebox.GetComponent<MessageBox_Refrigerator>();
		if (messagebox != null)
		{
			mb.Init(callbackObject);
		}
	}
	
	public void CreateMessageBox_Furniture(Vector3 createPoint, int selectNumber, GameObject callbackObject)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Furniture", createPoint);
		MessageBox_Furniture mb = messagebox.GetComponent<MessageBox_Furniture>();
		if (messagebox != null)
		{
			mb.Init(selectNumber, callbackObject);
		}		
	}
	
	public void CreateMessageBox_Yes(Vector3 createPoint, string message)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Yes", createPoint);
		MessageBox_Yes mb = messagebox.GetComponent<MessageBox_Yes>();
		if (messagebox != null)
		{
			mb.Init(message);
		}
	}
	
	/// <summary>
	/// A coin flip can replace the yes/no box with a type-0 MessageBox_LimitedPackage. This happens
	/// only when packedState is 1 or 2, the stored gold-package flag is 0 and the first entry of
	/// CV.LimitedPackage_Probability is positive. The probability value is only tested for being
	/// positive; the chance is one in two whatever it holds.
	/// </summary>
	public void CreateMessageBox_YesNo(Vector3 createPoint, string message, GameObject nowGameObject, string callBackFuntion, int packedState)
	{
		// 확률을 보고 한정 패키지를 발동 시킬지 말지 결정.
		bool isLimited = false;
		if (packedState == 1 || packedState == 2)
		{
			if (GameData.userinfo.IsCheckPurchaseLimitedPackage_gold == 0 && CV.LimitedPackage_Probability[0] > 0)
			{
				// Random.Range with int bounds excludes the maximum, so rand is 0 or 1 and the
				// replacement happens half the time.
				int rand = Random.Range(0, 2);
				if (rand == 1)
				{
					isLimited = true;
				}
			}
		}
		
		if (isLimited)
		{
			CreateMessageBox_LimitedPackage(createPoint, 0, false);
		}
		else
		{
			GameObject messagebox = GetPooledObject("MessageBox_YesNo", createPoint);
			MessageBox_YesNo mb = messagebox.GetComponent<MessageBox_YesNo>();
			if (messagebox != null)
			{
				mb.Init(message, nowGameObject, callBackFuntion, packedState);
			}	
		}
	}
	/// <summary>
	/// Uses the same limited-package check as the overload above. Value reaches Init only when the
	/// yes/no box is shown.
	/// </summary>
	public void CreateMessageBox_YesNo(Vector3 createPoint, string message, GameObject nowGameObject, string callBackFuntion, int packedState, int Value)
	{
		// 확률을 보고 한정 패키지를 발동 시킬지 말지 결정.
		bool isLimited = false;
		if (packedState == 1 || packedState == 2)
		{
			if (GameData.userinfo.IsCheckPurchaseLimitedPackage_gold == 0 && CV.LimitedPackage_Probability[0] > 0)
			{
				int rand = Random.Range(0, 2);
				if (rand == 1)
				{
					isLimited = true;
				}
			}
		}
		
		if (isLimited)
		{
			CreateMessageBox_LimitedPackage(createPoint, 0, false);
		}
		else
		{
			GameObject messagebox = GetPooledObject("MessageBox_YesNo", createPoint);
			MessageBox_YesNo mb = messagebox.GetComponent<MessageBox_YesNo>();
			if (messagebox != null)
			{
				mb.Init(message, nowGameObject, callBackFuntion, packedState, Value);
			}	
		}
	}
	
	public void CreateMessageBox_BuyBattery(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_BuyBattery", createPoint);
		MessageBox_BuyBattery mb = messagebox.GetComponent<MessageBox_BuyBattery>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMiniBox_SATI(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MiniBox_SATI", createPoint);
		MiniBox_SATI mb = messagebox.GetComponent<MiniBox_SATI>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMiniBox_MiniSATI(Vector3 createPoint, string function, int slotIndex)
	{
		GameObject messagebox = GetPooledObject("MiniBox_MiniSATI", createPoint);
		MiniBox_MiniSATI mb = messagebox.GetComponent<MiniBox_MiniSATI>();
		if (messagebox != null)
		{
			mb.Init(function, slotIndex);
		}
	}
	
	public void CreateMiniBox_Dictionary(Vector3 createPoint, bool isFind, CV.Dictionary dType, int type)
	{
		GameObject messagebox = GetPooledObject("MiniBox_Dictionary", createPoint);
		MiniBox_Dictionary mb = messagebox.GetComponent<MiniBox_Dictionary>();
		if (messagebox != null)
		{
			mb.Init(isFind, dType, type);
		}
	}
	
	public void CreateMessageBox_CatReward(Vector3 createPoint, int catIndex, bool TrueIsGoldFalseIsCash)
	{
		GameObject messagebox = GetPooledObject("MessageBox_CatReward", createPoint);
		MessageBox_CatReward mb = messagebox.GetComponent<MessageBox_CatReward>();
		if (messagebox != null)
		{
			mb.Init(catIndex, TrueIsGoldFalseIsCash);
		}
	}
	
	/// <summary>
	/// Reuses the MessageBox_CatReward prefab, calling ShowTimer instead of Init.
	/// </summary>
	public void CreateMessageBox_CatRemainTimer(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_CatReward", createPoint);
		MessageBox_CatReward mb = messagebox.GetComponent<MessageBox_CatReward>();
		if (messagebox != null)
		{
			mb.ShowTimer();
		}
	}
	
	public void CreateMessageBox_TypeNote(Vector3 createPoint, int PlayType)
	{
		GameObject messagebox = GetPooledObject("MessageBox_TypeNote", createPoint);
		MessageBox_TypeNote mb = messagebox.GetComponent<MessageBox_TypeNote>();
		if (messagebox != null)
		{
			mb.Init(PlayType);
		}
	}
	
	public void CreateMessageBox_MinisatiState(Vector3 createPoint, BoxState boxState, GameObject callBackObject, string callBackFuntion, int mIndex)
	{
		GameObject messagebox = GetPooledObject("MessageBox_MinisatiState", createPoint);
		MessageBox_MinisatiState mb = messagebox.GetComponent<MessageBox_MinisatiState>();
		if (messagebox != null)
		{
			mb.Init(boxState, callBackObject, callBackFuntion, mIndex);
		}
	}
	
	public void CreateMessageBox_Timer(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Timer", createPoint);
		MessageBox_Timer mb = messagebox.GetComponent<MessageBox_Timer>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_DailyGift(Vector3 createPoint, bool IsNew)
	{
		GameObject messagebox = GetPooledObject("MessageBox_DailyGift", createPoint);
		MessageBox_DailyGift mb = messagebox.GetComponent<MessageBox_DailyGift>();
		if (messagebox != null)
		{
			mb.Init(IsNew);
		}
	}
	
	public void CreateMiniBox_DailyGift(Vector3 createPoint, int giftNumber, int value, int FurnitureState, int ItemState)
	{
		GameObject messagebox = GetPooledObject("MiniBox_DailyGift", createPoint);
		MiniBox_DailyGift mb = messagebox.GetComponent<MiniBox_DailyGift>();
		if (messagebox != null)
		{
			mb.Init(giftNumber, value, FurnitureState, ItemState);
		}
	}
	
	public void CreateMessageBox_AppRating(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_AppRating", createPoint);
		MessageBox_AppRating mb = messagebox.GetComponent<MessageBox_AppRating>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_BuySlot(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_BuySlot", createPoint);
		MessageBox_BuySlot mb = messagebox.GetComponent<MessageBox_BuySlot>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	/// <summary>
	/// Maps the play type to a package type, the user's purchase flag and a probability entry.
	/// OceanHero gives type 4 with entry 2 and SafeReturn gives type 5 with entry 3. Any other type
	/// gives type 3 with entry 1, but only in episode 0 from stage 10 on. Example: episode 0, stage
	/// 12 and another play type give type 3; at stage 9 the type stays 0 and the normal box opens.
	/// </summary>
	public void CreateMessageBox_PowerPlaying(Vector3 createPoint, PlayType pType)
	{
		// 확률을 보고 한정 패키지를 발동 시킬지 말지 결정.
		bool isLimited = false;
		
		int satiType = 0;
		int isBuyPackage = -1;
		int packageProb = 0;
		switch (pType)
		{
		case PlayType.OceanHero:
			satiType = 4;
			isBuyPackage = GameData.userinfo.IsCheckPurchaseLimitedPackage_sati5;
			packageProb = CV.LimitedPackage_Probability[2];
			break;
		case PlayType.SafeReturn:
			satiType = 5;
			isBuyPackage = GameData.userinfo.IsCheckPurchaseLimitedPackage_sati6;
			packageProb = CV.LimitedPackage_Probability[3];
			break;
		default:
			if (GameManager.EpisodeIndex == 0 && GameManager.StageIndex >= 10)
			{
				satiType = 3;
				isBuyPackage = GameData.userinfo.IsCheckPurchaseLimitedPackage_sati4;
				packageProb = CV.LimitedPackage_Probability[1];
			}			
			break;
		}
		
		// All three conditions must hold for the coin flip: a package type was chosen, its
		// purchase flag is 0 (the default of -1 never passes) and its probability entry is
		// positive.
		if (satiType > 0 && isBuyPackage == 0 && packageProb > 0)
		{
			int rand = Random.Range(0, 2);
			if (rand == 1)
			{
				isLimited = true;	
			}
		}
		
		if (isLimited)
		{
			CreateMessageBox_LimitedPackage(createPoint, satiType, false);
		}
		else
		{
			GameObject messagebox = GetPooledObject("MessageBox_PowerPlaying", createPoint);
			MessageBox_PowerPlaying mb = messagebox.GetComponent<MessageBox_PowerPlaying>();
			if (messagebox != null)
			{
				mb.Init();
				// Init runs before RandomCreate, which receives the play type. The PowerUp
				// overload calls Create instead.
				mb.RandomCreate(pType);
			}
		}
	}
	
	/// <summary>
	/// Uses the same mapping as the PlayType overload, keyed on SATI05 and SATI06 instead of
	/// OceanHero and SafeReturn.
	/// </summary>
	public void CreateMessageBox_PowerPlaying(Vector3 createPoint, PowerUp pUp)
	{
		// 확률을 보고 한정 패키지를 발동 시킬지 말지 결정.
		bool isLimited = false;
		int satiType = 0;
		int isBuyPackage = -1;
		int packageProb = 0;
		switch (pUp)
		{
		case PowerUp.SATI05:
			satiType = 4;
			isBuyPackage = GameData.userinfo.IsCheckPurchaseLimitedPackage_sati5;
			packageProb = CV.LimitedPackage_Probability[2];
			break;
		case PowerUp.SATI06:
			satiType = 5;
			isBuyPackage = GameData.userinfo.IsCheckPurchaseLimitedPackage_sati6;
			packageProb = CV.LimitedPackage_Probability[3];
			break;
		default:
			if (GameManager.EpisodeIndex == 0 && GameManager.StageIndex >= 10)
			{
				satiType = 3;
				isBuyPackage = GameData.userinfo.IsCheckPurchaseLimitedPackage_sati4;
				packageProb = CV.LimitedPackage_Probability[1];
			}			
			break;
		}
		
		if (satiType > 0 && isBuyPackage == 0 && packageProb > 0)
		{
			int rand = Random.Range(0, 2);
			if (rand == 1)
			{
				isLimited = true;	
			}
		}
		
		if (isLimited)
		{
			CreateMessageBox_LimitedPackage(createPoint, satiType, false);
		}
		else
		{
			GameObject messagebox = GetPooledObject("MessageBox_PowerPlaying", createPoint);
			MessageBox_PowerPlaying mb = messagebox.GetComponent<MessageBox_PowerPlaying>();
			if (messagebox != null)
			{
				mb.Init();
				mb.Create(pUp);
			}
		}
	}
	
	public void CreateMiniBox_ClearReward(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MiniBox_ClearReward", createPoint);
		MiniBox_ClearReward mb = messagebox.GetComponent<MiniBox_ClearReward>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_LimitedPackage(Vector3 createPoint, int satiType, bool IsFree)
	{
		GameObject messagebox = GetPooledObject("MessageBox_LimitedPackage", createPoint);
		MessageBox_LimitedPackage mb = messagebox.GetComponent<MessageBox_LimitedPackage>();
		if (messagebox != null)
		{
			mb.Init(satiType, true, IsFree);
		}
	}
	
	public void CreateMessageBox_CheckSlot(Vector3 createPoint, int index)
	{
		GameObject messagebox = GetPooledObject("MessageBox_CheckSlot", createPoint);
		MessageBox_CheckSlot mb = messagebox.GetComponent<MessageBox_CheckSlot>();
		if (messagebox != null)
		{
			mb.Init(index);
		}
	}
	
	public void CreateMiniBox_Cupon(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MiniBox_Cupon", createPoint);
		MiniBox_Cupon mb = messagebox.GetComponent<MiniBox_Cupon>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_PurchaseErrorItem(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_PurchaseErrorItem", createPoint);
		MessageBox_PurchaseErrorItem mb = messagebox.GetComponent<MessageBox_PurchaseErrorItem>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_SaleStore(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_SaleStore", createPoint);
		MessageBox_SaleStore mb = messagebox.GetComponent<MessageBox_SaleStore>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_SelectFurnitureList(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_SelectFurnitureList", createPoint);
		MessageBox_SelectFurnitureList mb = messagebox.GetComponent<MessageBox_SelectFurnitureList>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_Advertise(Vector3 createPoint, bool IsShowRemoveAd)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Advertise", createPoint);
		MessageBox_Advertise mb = messagebox.GetComponent<MessageBox_Advertise>();
		if (messagebox != null)
		{
			mb.Init(IsShowRemoveAd);
		}
	}
	
	public void CreateMessageBox_SpecialPurchase(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_SpecialPurchase", createPoint);
		MessageBox_SpecialPurchase mb = messagebox.GetComponent<MessageBox_SpecialPurchase>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_DailyMission(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_DailyMission", createPoint);
		MessageBox_DailyMission mb = messagebox.GetComponent<MessageBox_DailyMission>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	public void CreateMessageBox_DailyMissionReward(Vector3 createPoint, MissionReward mr, int value)
	{
		GameObject messagebox = GetPooledObject("MessageBox_DailyMissionReward", createPoint);
		MessageBox_DailyMissionReward mb = messagebox.GetComponent<MessageBox_DailyMissionReward>();
		if (messagebox != null)
		{
			mb.Init(mr, value);
		}
	}
	
	public void CreateMessageBox_Invite(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Invite", createPoint);
		MessageBox_Invite mb = messagebox.GetComponent<MessageBox_Invite>();
		if (messagebox != null)
		{
			mb.InviteInit();
		}
	}
	
	/// <summary>
	/// Uses the same MessageBox_Invite prefab as CreateMessageBox_Invite, calling InviteReward with
	/// the count instead of InviteInit.
	/// </summary>
	public void CreateMessageBox_InviteReward(Vector3 createPoint, int newCount)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Invite", createPoint);
		MessageBox_Invite mb = messagebox.GetComponent<MessageBox_Invite>();
		if (messagebox != null)
		{
			mb.InviteReward(newCount);
		}
	}
	
	public void CreateMessageBox_SocialLogin(Vector3 createPoint)
	{
		GameObject messagebox = GetPooledObject("MessageBox_SocialLogin", createPoint);
		MessageBox_SocialLogin mb = messagebox.GetComponent<MessageBox_SocialLogin>();
		if (messagebox != null)
		{
			mb.Init();
		}
	}
	
	/// <summary>
	/// An active MessageBox_PickupContinueResult already in the scene is re-initialised in place.
	/// FindObjectOfType skips inactive objects, so an inactive pooled copy is handled by
	/// GetPooledObject instead.
	/// </summary>
	public void CreateMessageBox_PickupContinueResult(Vector3 createPoint, string retryMethod)
	{
		MessageBox_PickupContinueResult ctrl = FindObjectOfType(typeof(MessageBox_PickupContinueResult)) as MessageBox_PickupContinueResult;
		if (ctrl != null)
		{
			ctrl.Init(retryMethod);
		}
		else
		{
			GameObject messagebox = GetPooledObject("MessageBox_PickupContinueResult", createPoint);
			MessageBox_PickupContinueResult mb = messagebox.GetComponent<MessageBox_PickupContinueResult>();
			if (messagebox != null)
			{
				mb.Init(retryMethod);
			}
		}
	}
	
	public void CreateMessageBox_GCRanking(Vector3 createPoint, LeaderboardType lType)
	{
		GameObject messagebox = GetPooledObject("MessageBox_GCRanking", createPoint);
		MessageBox_GCRanking mb = messagebox.GetComponent<MessageBox_GCRanking>();
		if (messagebox != null)
		{
			mb.Init(lType);
		}		
	}
	
	
	/// <summary>
	/// Shows the notice box or, when the notice is suppressed, goes straight to Mng_DailyGift.Init.
	/// While the server status is off, neither happens.
	/// </summary>
	public void CreateMessageBox_Notice(Vector3 createPoint)
	{
		if (Mng_Server.Instance.OnServerStatus == false)
		{
			return;
		}
		
		bool IsNoticeSuppressed = false;
		if (Mng_Reward.Instance != null)
		{
			// The notice is suppressed while the time saved under NotShowNotice is still later
			// than the current server time. Any exception from loading or comparing is swallowed
			// and leaves the notice enabled.
			try
			{
				System.DateTime setTime = Mng_Reward.Instance.LoadTimePlayerprefs("NotShowNotice");
				System.TimeSpan ts = setTime - GameData.GetCurrentServerTime;
				if (ts.TotalSeconds > 0)
				{
					IsNoticeSuppressed = true;
				}
			}
			catch {}		
		}
		
		if (IsNoticeSuppressed)
		{
			if (Mng_DailyGift.instance != null)
			{
				Mng_DailyGift.instance.Init();
			}
		}
		else
		{
			StartCoroutine(CreateMessageBox_NoticeCoroutine(createPoint));
		}						
	}
	
	
	/// <summary>
	/// Downloads the image whose URL is saved under NoticeImgURL, checking once per fixed update
	/// until the download is done. Only a response larger than the byte size tested below opens the
	/// notice with the downloaded texture; a smaller one goes to the daily gift instead.
	/// </summary>
	private IEnumerator CreateMessageBox_NoticeCoroutine(Vector3 createPoint)
	{
		string url = PlayerPrefs.GetString("NoticeImgURL", string.Empty);
		WWW www = new WWW(url);		
				
		while (true)
		{
			if (www.isDone)
			{
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		
		if (www.size > 66029)
		{			
			GameObject messagebox = GetPooledObject("MessageBox_Notice", createPoint);
			MessageBox_Notice mn = messagebox.GetComponent<MessageBox_Notice>();
			if (messagebox != null)
			{
				mn.Init(www.texture);
			}
		}
		else
		{
			if (Mng_DailyGift.instance != null)
			{
				Mng_DailyGift.instance.Init();
			}	
		}
	}
	
	public void CheckNetworkMessageBox(float zPos)
	{
		StartCoroutine(CheckNetworkWaitCoroutine(zPos));	
	}
	
	/// <summary>
	/// Shows a MessageBox_Yes with the localized CheckNetwork text at the given z, waits until that
	/// box's object is destroyed, then asks Mng_Server for the server status again. The wait checks
	/// only for destruction: a box that is just deactivated keeps the loop running.
	/// </summary>
	private IEnumerator CheckNetworkWaitCoroutine(float zPos)
	{
		GameObject messagebox = GetPooledObject("MessageBox_Yes", new Vector3(0, 0, zPos));
		MessageBox_Yes mb = messagebox.GetComponent<MessageBox_Yes>();
		if (messagebox != null)
		{
			mb.Init(Localization.instance.Get("CheckNetwork"));
			
			while (true)
			{
				yield return new WaitForFixedUpdate();
				if (messagebox == null)
				{
					break;
				}
			}
			
			if (Mng_Server.Instance != null)
			{
				Mng_Server.Instance.GetServerStatus();
			}
		}		
	}
	#endregion
	
	/// <summary>
	/// Locks UI input through UIManager and unlocks it after AnimTime seconds of scaled time. Calls
	/// are not counted: when two overlap, the first to finish unlocks input while the other is
	/// still waiting.
	/// </summary>
	public void LockInput(float AnimTime)
	{
		StartCoroutine(BlockInCoroutine(AnimTime));
	}
	
	private IEnumerator BlockInCoroutine(float AnimTime)
	{
		UIManager.instance.LockInput();
		yield return new WaitForSeconds(AnimTime);
		UIManager.instance.UnlockInput();
	}
}
