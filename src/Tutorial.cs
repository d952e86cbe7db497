/*
 * Keeps one int flag per tutorial step and per clear stage, and the constructor sets all 37 flags
 * to 0. The trailing comment numbers give each flag an index from 0 to 36. Those indices follow
 * declaration order except for OpenHardMode.
 */
using UnityEngine;

public class Tutorial {

	public int GetFreeItem;					// 0 : 무료 아이템 얻기
	public int SATI_Shield_Upgrade;			// 1 : AnotherRoomForSATI
	public int MiniSATIPickup;				// 2 : InstallSATI
	public int MiniSATIUpgrade;				// 3 : 개발자의추가도움
	public int Act1Clear;					// 4 : Heart_Full
	public int GetBlueprint;				// 5 : 새로운조합의 출현
	public int GetItem_RandomCapsule;		// 6 : 랜덤캡슐
	public int GetItem_BombCapsule;			// 7 : 폭탄캡슐
	public int GetItem_RevivalCapsule;		// 8 : 부활캡슐
	public int GetRefrigerator;				// 9 : 새로운창조
	public int GetCat;						// 10: 까망이
	public int MiniSATIFusion;				// 11: SATI의창조
	public int GetTV; 						// 12: 진과의조우
	/// <summary>
	/// Index 36, the highest, is declared here between index 12 and index 13. Position and index
	/// therefore differ for this field.
	/// </summary>
	public int OpenHardMode;				// 36
	/// <summary>
	/// The E-prefixed clear flags take indices 13–23. There is no E1_A1 entry, so the run starts at
	/// E1_A2.
	/// </summary>
	public int E1_A2Clear;					// 13
	public int E1_A3Clear;					// 14
	public int E2_A1Clear;					// 15
	public int E2_A2Clear;					// 16
	public int E2_A3Clear;					// 17
	public int E3_A1Clear;					// 18
	public int E3_A2Clear;					// 19
	public int E3_A3Clear;					// 20
	public int E4_A1Clear;					// 21
	public int E4_A2Clear;					// 22
	public int E4_A3Clear;					// 23
	/// <summary>
	/// The H_-prefixed flags take indices 24–35 in the same order as the E run, and this run does
	/// include E1_A1.
	/// </summary>
	public int H_E1_A1Clear;				// 24
	public int H_E1_A2Clear;				// 25
	public int H_E1_A3Clear;				// 26
	public int H_E2_A1Clear;				// 27
	public int H_E2_A2Clear;				// 28
	public int H_E2_A3Clear;				// 29
	public int H_E3_A1Clear;				// 30
	public int H_E3_A2Clear;				// 31
	public int H_E3_A3Clear;				// 32
	public int H_E4_A1Clear;				// 33
	public int H_E4_A2Clear;				// 34
	public int H_E4_A3Clear;				// 35

	/// <summary>
	/// Each flag is assigned 0 explicitly, with OpenHardMode set last. This matches the int
	/// default, so a new Tutorial starts with every flag at 0.
	/// </summary>
	public Tutorial() {
		GetFreeItem = 0;
		SATI_Shield_Upgrade = 0;
		MiniSATIPickup = 0;
		MiniSATIUpgrade = 0;
		Act1Clear = 0;
		GetBlueprint = 0;
		GetItem_RandomCapsule = 0;
		GetItem_BombCapsule = 0;
		GetItem_RevivalCapsule = 0;
		GetRefrigerator = 0;
		GetCat = 0;
		MiniSATIFusion = 0;
		GetTV = 0;
		E1_A2Clear = 0;
		E1_A3Clear = 0;
		E2_A1Clear = 0;
		E2_A2Clear = 0;
		E2_A3Clear = 0;
		E3_A1Clear = 0;
		E3_A2Clear = 0;
		E3_A3Clear = 0;
		E4_A1Clear = 0;
		E4_A2Clear = 0;
		E4_A3Clear = 0;
		H_E1_A1Clear = 0;
		H_E1_A2Clear = 0;
		H_E1_A3Clear = 0;
		H_E2_A1Clear = 0;
		H_E2_A2Clear = 0;
		H_E2_A3Clear = 0;
		H_E3_A1Clear = 0;
		H_E3_A2Clear = 0;
		H_E3_A3Clear = 0;
		H_E4_A1Clear = 0;
		H_E4_A2Clear = 0;
		H_E4_A3Clear = 0;
		OpenHardMode = 0;
	}
}
