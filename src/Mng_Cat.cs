using UnityEngine;

/// <summary>
/// The home screen's cat: it goes out for its cat's time (GameData.SetCatRuturnTime) and, once back,
/// has a reward ready, shown by Go_RewardReady over it until its reward box closes. Its button
/// (Btn_Cat) is there only while the player has a cat.
/// </summary>
public class Mng_Cat : MonoBehaviour
{
	private static Mng_Cat s_Instance = null;
	public static Mng_Cat Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_Cat)) as Mng_Cat;
			}
			return s_Instance;
		}
	}

	public GameObject Go_RewardReady;
	public GameObject Btn_Cat;

	private bool IsReadyReward = false;
	private float checkTime = 0f;

	void Start()
	{
		SetReadyRewardState(false);
		ShowButton();
	}

	void Update()
	{
		// 고양이가 돌아왔는지 1초마다 확인
		checkTime += Time.deltaTime;
		if (checkTime < 1f)
			return;
		checkTime = 0f;
		ShowButton();

		if (IsReadyReward)
			return;

		if (GameData.AvailableCatIndex >= 0 && GameData.GetRaminTimeOfCat >= 0)
		{
			SetReadyRewardState(true);
		}
	}

	// 고양이가 있을 때만 고양이 버튼
	void ShowButton()
	{
		if (Btn_Cat != null)
		{
			Btn_Cat.SetActive(GameData.AvailableCatIndex >= 0);
		}
	}

	/// <summary>
	/// Sends the cat out again after its reward, for the time of the cat of that index.
	/// </summary>
	public void SetCatReturnTime(int catIndex)
	{
		GameData.SetCatRuturnTime(catIndex);
		SetReadyRewardState(false);
	}

	/// <summary>
	/// Whether the cat's reward waits to be taken.
	/// </summary>
	public void SetReadyRewardState(bool state)
	{
		IsReadyReward = state;
		if (Go_RewardReady != null)
		{
			Go_RewardReady.SetActive(state);
		}
	}
}
