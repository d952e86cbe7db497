using UnityEngine;

public class UIFarmingFurnitureState : MonoBehaviour {
	public CV.furniture whatKind;
	
	public void GetReward() {
		
		// Grants nothing unless the manager exists and allows looting.
		if(Mng_FarmingHome.Instance != null && Mng_FarmingHome.Instance.IsAvailableLootAction()) {
			// The kind's placed piece is kept under the kind's name (0 if none).
			int getNum = PlayerPrefs.GetInt(whatKind.ToString(), 0);	
			Mng_FarmingHome.Instance.GetReward(whatKind, getNum);
		}
	}
}
