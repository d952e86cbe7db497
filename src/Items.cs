using UnityEngine;
using System;

/// <summary>
/// Capsule and coupon counts held in SInt fields.
/// </summary>
[Serializable]
public class Items {
	public SInt BoomItemCount = new SInt();		// 폭탄캡슐 보유 젯수
	public SInt RevivalItemCount = new SInt();	// 부활캡슐 보유 젯수
	public SInt RandomItemCupon = new SInt();	// 특수아이템 위치파악 캡슐 보유 젯수
	public SInt NormalCapsuleCupon = new SInt();// 일반 무료캡슐 보유 젯수
	public SInt RareCapsuleCupon = new SInt();	// 레어 무료캡슐 보유 젯수

	/// <summary>
	/// Counts are stored as given; this constructor applies no range or negative check.
	/// </summary>
	public Items(int ItemsBoomItemCount, int ItemsRevivalItemCount, int ItemsRandomItemCupon, int FreeItemNormalCapsuleCupon, int FreeItemRareCapsuleCupon) {
		BoomItemCount.set (ItemsBoomItemCount);
		RevivalItemCount.set (ItemsRevivalItemCount);
		RandomItemCupon.set (ItemsRandomItemCupon);
		NormalCapsuleCupon.set (FreeItemNormalCapsuleCupon);
		RareCapsuleCupon.set (FreeItemRareCapsuleCupon);
	}

	/// <summary>
	/// A new player starts with zero of every capsule and coupon.
	/// </summary>
	public Items() {
		BoomItemCount.set (0);
		RevivalItemCount.set (0);
		RandomItemCupon.set (0);
		NormalCapsuleCupon.set (0);
		RareCapsuleCupon.set (0);
	}
}
