/*
 * Holds a serializable blueprint record: a SATI type plus a material count and an animation count,
 * each kept in an SInt read with get and written with set. MaxCountCheck finds the cap for the
 * type and clamps both counts to it when the material count is above it. The three-argument
 * constructor runs this check after setting the fields.
 */
using UnityEngine;
using System;

[Serializable]
public class Blueprint
{
	public SInt SATIType = new SInt ();			// SATI의 종류
	public SInt CurrentCount = new SInt();		// 재료 보유 개수
	public SInt CurrentAnimCount = new SInt();	// 에니메이션 재료 보유 개수
	public int MaxCountCheck() {
		int CurrentMaxCount = 0;
		// Type 1 caps at 8, and types 2 through 6 cap at 12. A type of 0 or below skips everything
		// and returns 0.
		if (SATIType.get () > 0) {
			int MaxCount = 0;
			switch(SATIType.get()) {
			case 0: break;
			case 1: // Shield
				MaxCount = 8;
				break;
			case 2: // Bomb
				MaxCount = 12;
				break;
			case 3: // Bubble
				MaxCount = 12;
				break;
			case 4: // Star
				MaxCount = 12;
				break;
			case 5: // Siren
				MaxCount = 12;
				break;
			case 6: // Witch
				MaxCount = 12;
				break;
			}
			// A type above 6 leaves MaxCount at 0, so any positive count is reset to 0. Example:
			// type 2 with a count of 15 sets both counts to 12 and returns 12.
			if(CurrentCount.get() > MaxCount) {
				CurrentCount.set(MaxCount);
				CurrentAnimCount.set(MaxCount);
			}
			CurrentMaxCount = MaxCount;
		}
		return CurrentMaxCount;
	}

	public Blueprint(int satiType, int BlueprintCurrentCount, int BlueprintCurrentAnimCount) {
		SATIType.set (satiType);
		this.CurrentCount.set (BlueprintCurrentCount);
		this.CurrentAnimCount.set (BlueprintCurrentAnimCount);
		this.MaxCountCheck ();
	}

	public Blueprint() {
		SATIType.set (0);
		CurrentCount.set (0);
		this.CurrentAnimCount.set (0);
	}
}
