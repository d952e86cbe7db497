using UnityEngine;

/// <summary>
/// The home tutorial. While a guided step runs (IsTutorial) the game is not saved and the back
/// button may be shut; NextFlagReturn ends the step and saves. The TUTO_ steps that the ready box
/// asks for are each taken once, when their moment comes; GameData.tutorial keeps which are done
/// (a done item step also lets capsules give that item).
/// </summary>
public class Mng_MainTutorial : MonoBehaviour
{
	private static Mng_MainTutorial s_Instance = null;
	public static Mng_MainTutorial Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Mng_MainTutorial)) as Mng_MainTutorial;
			}
			return s_Instance;
		}
	}
	
	public bool IsTutorial;				// 튜토리얼 진행 중: 저장하지 않음 
	public bool IsBackButtonBlock;		// 튜토리얼 중 뒤로가기 막음 
	
	/// <summary>
	/// The running step is over: the game goes on as usual and is saved.
	/// </summary>
	public void NextFlagReturn()
	{
		if(!IsTutorial)
		{
			return;
		}
		IsTutorial = false;
		IsBackButtonBlock = false;
		GameData.SaveGameData();
	}
	
	/// <summary>
	/// The SATI and earth upgrades open at the third round of the first episode.
	/// </summary>
	public void TUTO_SATI_Shield_Upgrade()
	{
		if(GameData.tutorial.SATI_Shield_Upgrade == 0
			&& GameData.userinfo.ClearEpisode.get() == 0 && GameData.userinfo.ClearRound.get() == 3)
		{
			GameData.tutorial.SATI_Shield_Upgrade = 1;
			GameData.SaveGameData();
		}
	}
	
	/// <summary>
	/// The mini-SATI upgrade, once the player has a mini-SATI.
	/// </summary>
	public void TUTO_PetUpgrade()
	{
		if(GameData.tutorial.MiniSATIUpgrade == 0 && GameData.pets.Count > 0)
		{
			GameData.tutorial.MiniSATIUpgrade = 1;
			GameData.SaveGameData();
		}
	}
	
	/// <summary>
	/// The item capsules, each once the player first holds one.
	/// </summary>
	public void TUTO_GetItem_RandomCapsule()
	{
		if(GameData.tutorial.GetItem_RandomCapsule == 0 && GameData.items.RandomItemCupon.get() > 0)
		{
			GameData.tutorial.GetItem_RandomCapsule = 1;
			GameData.SaveGameData();
		}
	}
	
	public void TUTO_GetItem_BombCapsule()
	{
		if(GameData.tutorial.GetItem_BombCapsule == 0 && GameData.items.BoomItemCount.get() > 0)
		{
			GameData.tutorial.GetItem_BombCapsule = 1;
			GameData.SaveGameData();
		}
	}
	
	public void TUTO_GetItem_RevivalCapsule()
	{
		if(GameData.tutorial.GetItem_RevivalCapsule == 0 && GameData.items.RevivalItemCount.get() > 0)
		{
			GameData.tutorial.GetItem_RevivalCapsule = 1;
			GameData.SaveGameData();
		}
	}
}
