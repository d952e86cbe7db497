/*
 * Drives the home screen's collection boxes the way a player would and checks the save data they
 * change. Home loads a fresh save on scene 2 and sets the wallet. Each test then opens a box
 * through Mng_MessageBox. Open waits a second and picks an active box of the asked type. Tap
 * presses a named button and waits again, so that any follow-up box or save change is in place
 * before the asserts run. GameData is shared state, so every test starts from Home before it
 * touches a box.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The collection: the pet inventory, the capsule draw, a pet's upgrade, sale and fusion, the SATI
/// screen, the team that goes into a play and the charging page, each box opened through
/// Mng_MessageBox on the home screen.
/// </summary>
public class CollectionTests
{
	/// <summary>The home screen with a new player's save holding this gold and cash.</summary>
	static void Home(int gold, int cash)
	{
		// Scene 2 is the home scene the boxes open on. The wallet is set after LoadGameData, so
		// the gold and cash given here are the values each test starts from.
		Play.Start(2);
		GameData.LoadGameData(string.Empty);
		GameData.userinfo.Gold.set(gold);
		GameData.userinfo.Cash.set(cash);
		// The gold pack is bought: a shortage asks for the charging page, never for the limited offer.
		GameData.userinfo.IsCheckPurchaseLimitedPackage_gold.set(1);
	}

	/// <summary>The box of the type opened last, once its opening animation has let input through.</summary>
	static T Open<T>() where T : Component
	{
		// Last with a predicate throws when no box of this type is active, so a box that never
		// opened fails the test at this point rather than at a later assert.
		Play.Run(1f);
		return Object.FindObjectsOfType<T>().Last(b => b.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// First throws if no child button has this name. The one-second run afterwards lets the press
	/// take effect, such as a new box opening or a save value changing, before the caller asserts.
	/// </summary>
	static void Tap(Component box, string button)
	{
		box.GetComponentsInChildren<UIButton>().First(b => b.name == button).Tap();
		Play.Run(1f);
	}

	static void Yes()
	{
		// Confirms the pending yes/no question with its Btn_Ok button.
		Tap(Open<MessageBox_YesNo>(), "Btn_Ok");
	}

	[Fact]
	public void TheInventoryShowsRowsOfFourAndBuyingStorageWithCashAddsTwoRows()
	{
		// Five pets in a 12-slot inventory, so the label reads 5/12 and myScList holds four rows.
		Home(0, 0);
		for (int i = 0; i < 5; i++)
			GameData.CreatePet(i * 2, false);

		Mng_MessageBox.instance.CreateMessageBox_Inventory(new Vector3(0, 0, -75), null, Inventory_MiniSATISetting.jobNames.SellInformation);
		MessageBox_Inventory inventory = Open<MessageBox_Inventory>();
		Assert.Equal(4, inventory.myScList.Count);
		Assert.Equal("5/12", inventory.Fnt_InventoryCount.Text);

		// The last slot is the one that buys storage. The first try has no cash, so the no-cash
		// question opens and the storage level stays 0.
		Inventory_MiniSATISetting buySlot = inventory.GetComponentsInChildren<Inventory_MiniSATISetting>().Last();
		Tap(buySlot, "Btn_Slot");
		Tap(Open<MessageBox_MinisatiState>(), "Btn_Shot");
		MessageBox_YesNo noCash = Open<MessageBox_YesNo>();
		Assert.Equal(Localization.instance.Get("noCash"), noCash.Fnt_Message.Text);
		Tap(noCash, "Btn_No");
		Assert.Equal(0, GameData.userinfo.MiniSATIInventoryLevel.get());

		// Two cash pays for one purchase. The level goes from 0 to 2 and cash to 0. Capacity grows
		// from 12 to 20, which is eight slots or two more rows of four, so myScList grows from 4
		// to 6.
		GameData.userinfo.Cash.set(2);
		Tap(inventory.GetComponentsInChildren<Inventory_MiniSATISetting>().Last(), "Btn_Slot");
		Tap(Open<MessageBox_MinisatiState>(), "Btn_Shot");
		Assert.Equal(2, GameData.userinfo.MiniSATIInventoryLevel.get());
		Assert.Equal(0, GameData.userinfo.Cash.get());
		Assert.Equal(6, inventory.myScList.Count);
		Assert.Equal("5/20", inventory.Fnt_InventoryCount.Text);
	}

	[Fact]
	public void ANormalCapsuleDrawsANewPetIntoTheInventoryAndTheBookAndAgainDrawsOnceMore()
	{
		// 4000 gold pays for exactly two normal draws at 2000 each, as the gold asserts trace:
		// 4000, then 2000, then 0.
		Home(4000, 0);
		Mng_MessageBox.instance.CreateMessageBox_MiniSATIPickUp(new Vector3(0, 0, -75), null);
		MessageBox_MiniSATIPickUp pickUp = Open<MessageBox_MiniSATIPickUp>();
		// No pet event runs: its draw is not offered.
		Assert.DoesNotContain(pickUp.GetComponentsInChildren<UIButton>(), b => b.name == "Btn_Event");
		// The draw waits on a yes/no confirmation, and Yes accepts it.
		Tap(pickUp, "Btn_Normal");
		Yes();

		Pet pet = Assert.Single(GameData.pets);
		Assert.Equal(2000, GameData.userinfo.Gold.get());
		// A normal capsule must give a pet of class 2 or lower.
		Assert.True(pet.GetClass() <= 2);
		Effect_MiniSATIPickUp effect = Object.FindObjectOfType<Effect_MiniSATIPickUp>();
		Assert.True(effect.Go_NewIcon.activeSelf);
		Assert.True(BookManager.IsExistPetInCollect("MINISATI", pet.Type.get()));

		// Btn_Next leaves the draw effect for the drawn pet's info box. Its upgrade price must
		// equal Mng_Price.MiniSATIPrice called with 0 and the pet's class.
		Tap(effect, "Btn_Next");
		MessageBox_MiniSATIInfo info = Open<MessageBox_MiniSATIInfo>();
		Assert.Equal(Mng_Price.MiniSATIPrice(0, pet.GetClass()), info.Fnt_UpgradePrice.Text);
		info.Off();

		Tap(pickUp, "Btn_Normal");
		Yes();
		Assert.Equal(2, GameData.pets.Count);
		Assert.Equal(0, GameData.userinfo.Gold.get());

		// With fewer than six coupons the six-draw asks first and charges only on yes.
		GameData.items.NormalCapsuleCupon.set(1);
		// One coupon and 8000 gold. Pressing the six-draw only asks, so gold stays at 8000. After
		// yes, six pets join the two already owned (2 to 8) and gold falls to 0.
		GameData.userinfo.Gold.set(8000);
		Tap(pickUp, "Btn_NormalContinue");
		Assert.Equal(8000, GameData.userinfo.Gold.get());
		Yes();
		Assert.Equal(8, GameData.pets.Count);
		Assert.Equal(0, GameData.userinfo.Gold.get());
	}

	[Fact]
	public void AFullInventoryAsksToExpandBeforeADraw()
	{
		// Twelve pets fill the 12-slot inventory of a new save. The draw therefore stops at the
		// expand question, with no pet added and no gold spent.
		Home(2000, 0);
		for (int i = 0; i < 12; i++)
			GameData.CreatePet(0, false);
		Mng_MessageBox.instance.CreateMessageBox_MiniSATIPickUp(new Vector3(0, 0, -75), null);
		Tap(Open<MessageBox_MiniSATIPickUp>(), "Btn_Normal");
		Assert.Equal(Localization.instance.Get("ExpandInventory"), Open<MessageBox_YesNo>().Fnt_Message2.Text);
		Assert.Equal(12, GameData.pets.Count);
		Assert.Equal(2000, GameData.userinfo.Gold.get());
	}

	[Fact]
	public void APetIsUpgradedWithGoldAndSoldForItsPrice()
	{
		// 1000 gold covers one upgrade of the pet at index 1, so gold goes to 0. The second press,
		// with 0 gold, leaves the level at 1 and opens the no-gold question.
		Home(1000, 0);
		GameData.CreatePet(0, false);
		GameData.CreatePet(2, false);
		Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0, 0, -85), 1);
		MessageBox_MiniSATIInfo info = Open<MessageBox_MiniSATIInfo>();
		// The box opened with index 1 shows the name SetMiniSATIName gives for 2, which ties index
		// 1 to the second pet created.
		Assert.Equal(GameData.SetMiniSATIName(2), info.GetComponentInChildren<SetMiniSATIInformation>().Fnt_Name.Text);

		Tap(info, "Btn_Upgrade");
		Assert.Equal(1, GameData.pets[1].Level.get());
		Assert.Equal(0, GameData.userinfo.Gold.get());
		Tap(info, "Btn_Upgrade");
		Assert.Equal(1, GameData.pets[1].Level.get());
		Assert.Equal(Localization.instance.Get("noGold"), Open<MessageBox_YesNo>().Fnt_Message.Text);

		// Selling the box's pet (index 1, now level 1) leaves only the first pet and pays 600 gold
		// into an empty wallet.
		string kept = GameData.pets[0].Code;
		Tap(info, "Btn_Sell");
		Tap(Open<MessageBox_MinisatiState>(), "Btn_Shot");
		Assert.Equal(kept, Assert.Single(GameData.pets).Code);
		Assert.Equal(600, GameData.userinfo.Gold.get());
	}

	[Fact]
	public void TheLastPetSoldLeavesNoneAndPaysItsPrice()
	{
		// The only pet, made from 0 at level 0, sells for 300 gold. With no pets left, slot 0
		// reports no selection as -1.
		Home(0, 0);
		GameData.CreatePet(0, false);
		Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0, 0, -85), 0);
		Tap(Open<MessageBox_MiniSATIInfo>(), "Btn_Sell");
		Tap(Open<MessageBox_MinisatiState>(), "Btn_Shot");
		Assert.Empty(GameData.pets);
		Assert.Equal(300, GameData.userinfo.Gold.get());
		Assert.Equal(-1, GameData.GetSelectedPetIndex(0));
	}

	[Fact]
	public void FusionOfTwoPetsWithTheDoubledChanceSpendsCashAndGivesOnePetOfTheNextClass()
	{
		// Both pets are set to level 4 before they go into the lab, and the five cash is all spent
		// by the end of the fusion.
		Home(0, 5);
		GameData.CreatePet(0, false);
		GameData.CreatePet(2, false);
		GameData.pets[0].Level.set(4);
		GameData.pets[1].Level.set(4);
		Mng_MessageBox.instance.CreateMessageBox_FusionLab(new Vector3(0, 0, -75), null);
		MessageBox_FusionLab lab = Open<MessageBox_FusionLab>();
		// Each stuff button opens the inventory. Tapping slot 0 and then slot 1 puts the two pets
		// into the lab in that order.
		for (int slot = 0; slot < 2; slot++)
		{
			Tap(lab, slot == 0 ? "Btn_Stuff00" : "Btn_Stuff01");
			MessageBox_Inventory inventory = Open<MessageBox_Inventory>();
			Tap(inventory.GetComponentsInChildren<Inventory_MiniSATISetting>()[slot], "Btn_Slot");
		}
		// Two level-4 pets give a 50% chance, and Btn_X2 doubles it to 100%. The fusion then
		// cannot fail, so the test can count on exactly one pet of class 1.
		Assert.Equal("50%", lab.Fnt_CurProbability.Text);
		Tap(lab, "Btn_X2");
		Assert.Equal("100%", lab.Fnt_CurProbability.Text);

		Tap(lab, "Btn_Fusion");
		Tap(Open<MessageBox_MinisatiState>(), "Btn_Shot");
		Assert.Equal(0, GameData.userinfo.Cash.get());
		Pet fused = Assert.Single(GameData.pets);
		Assert.Equal(1, fused.GetClass());
		Assert.True(BookManager.IsExistPetInCollect("MINISATI", fused.Type.get()));
	}

	[Fact]
	public void TheSATIScreenBuysACompleteBlueprintAndUpgradesToTheCap()
	{
		// 40 cash is the price shown for SATI 1, so buying it leaves exactly 0.
		Home(0, 40);
		Mng_MessageBox.instance.CreateMessageBox_SATI_MINISATI(new Vector3(0, 0, -60), CV.POPUP.SATI);
		MessageBox_SATI_MINISATI screen = Open<MessageBox_SATI_MINISATI>();
		MB_Select_SATI tab = screen.GetComponentInChildren<MB_Select_SATI>();
		Assert.Equal(GameData.SetSATIName(0), tab.Fnt_SATIName.Text);
		Assert.False(tab.mIsNotPurchaseSATI.gameObject.activeSelf);
		// There are seven SATI entries, and only entry 0, the SATI a new save owns, is unlocked.
		LIC_SATI[] items = tab.GetComponentsInChildren<LIC_SATI>();
		Assert.Equal(7, items.Length);
		Assert.False(items[0].Go_Lock.activeSelf);
		Assert.True(items[1].Go_Lock.activeSelf);

		// Selecting the locked entry switches the tab to its unbought view, with 0 of 8 blueprint
		// pieces.
		Tap(items[1], "Btn_Select");
		Assert.True(tab.mIsNotPurchaseSATI.gameObject.activeSelf);
		Assert.Equal("0/8", tab.mIsNotPurchaseSATI.SATIBlueprint.SATI1.GetComponentInChildren<UIProgressBar>().Text);
		Assert.Equal("40", tab.mIsNotPurchaseSATI.Btn_BuyCash.Text);

		// The extra two-second run lets the purchase settle before the save is checked: SATI 1 is
		// then owned, entered in the book and selected.
		Tap(tab.mIsNotPurchaseSATI, "Btn_BuyCash");
		Play.Run(2f);
		Assert.Equal(0, GameData.userinfo.Cash.get());
		Assert.Equal(new[] { 0, 1 }, GameData.satis.Select(s => s.Type.get()));
		Assert.True(BookManager.IsExistPetInCollect("SATI", 1));
		Assert.Equal(1, GameData.GetSelectedSATIType);
		Assert.True(tab.mIsPurchaseSATI.gameObject.activeSelf);

		// 600 gold buys one upgrade for 500 and leaves 100, which is too little for the next
		// upgrade.
		GameData.userinfo.Gold.set(600);
		Tap(tab.mIsPurchaseSATI, "Btn_Upgrade");
		Assert.Equal(1, GameData.satis[1].Level.get());
		Assert.Equal(100, GameData.userinfo.Gold.get());
		Tap(tab.mIsPurchaseSATI, "Btn_Upgrade");
		Assert.Equal(Localization.instance.Get("noGold"), Open<MessageBox_YesNo>().Fnt_Message.Text);

		// At Mng_Upgrade.SATIMaxLevel the button shows the max-level label, and pressing it
		// changes neither the level nor the 100000 gold. Refresh is called by hand because the
		// level was written straight into the save.
		GameData.satis[1].Level.set(Mng_Upgrade.SATIMaxLevel);
		GameData.userinfo.Gold.set(100000);
		tab.Refresh(1, false);
		Assert.Equal(Localization.instance.Get("BtnMaxLevel"), tab.mIsPurchaseSATI.Btn_Upgrade.Text);
		Tap(tab.mIsPurchaseSATI, "Btn_Upgrade");
		Assert.Equal(Mng_Upgrade.SATIMaxLevel, GameData.satis[1].Level.get());
		Assert.Equal(100000, GameData.userinfo.Gold.get());
	}

	[Fact]
	public void AnEmptyFirstSlotShowsTheGuideArrowAndTheStateBoxOpensFromHomeWithItsLabels()
	{
		// Equipping from the info box of a new save's only pet still leaves slot 0 empty (-1). In
		// that state a guide arrow appears on the first slot and none on the second.
		Home(0, 0);
		GameData.CreatePet(0, false);
		Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0, 0, -85), 0);
		MessageBox_MiniSATIInfo info = Open<MessageBox_MiniSATIInfo>();
		Tap(info, "Btn_Equip");
		info.Off();
		Assert.Equal(-1, GameData.GetSelectedPetIndex(0));
		Mng_MessageBox.instance.CreateMessageBox_SATI_MINISATI(new Vector3(0, 0, -60), CV.POPUP.MINISATI);
		MB_Select_MiniSATI pets = Open<MessageBox_SATI_MINISATI>().GetComponentInChildren<MB_Select_MiniSATI>();
		Assert.NotNull(pets.Info0.transform.Find("Pet/PetGuideArrow(Clone)"));
		Assert.Null(pets.Info1.transform.Find("Pet/PetGuideArrow(Clone)"));
		pets.GetComponentInParent<MessageBox_SATI_MINISATI>().Off();

		// Btn_State is found under the home screen's Mng_Main. The checks expect twelve lines in
		// the common column and look for untranslated keys such as UIMs_, FruitName and Counting
		// showing in the labels.
		Tap(Mng_Main.Instance, "Btn_State");
		MessageBox_State state = Open<MessageBox_State>();
		Assert.Equal(12, state.Fnt_State_Common.Text.Split('\n').Length);
		Assert.DoesNotContain("UIMs_", state.Fnt_State_Common.Text + state.Fnt_State_Record.Text + state.Fnt_State_SATI.Text);
		Assert.DoesNotContain("FruitName", state.Fnt_State_AlienCount.Text);
		Assert.DoesNotContain("Counting", state.Fnt_State_Common_Value.Text + state.Fnt_State_Record_Value.Text);
	}

	[Fact]
	public void TheTeamWithTheBoughtSecondSlotReachesTheNextPlay()
	{
		// Ten cash buys the second pet slot, and until then Go_SlotLocker covers it.
		Home(0, 10);
		GameData.CreateSATI(2);
		GameData.CreatePet(0, false);
		GameData.CreatePet(16, false);
		Mng_MessageBox.instance.CreateMessageBox_SATI_MINISATI(new Vector3(0, 0, -60), CV.POPUP.MINISATI);
		MessageBox_SATI_MINISATI screen = Open<MessageBox_SATI_MINISATI>();
		MB_Select_MiniSATI pets = screen.GetComponentInChildren<MB_Select_MiniSATI>();
		Assert.True(pets.Go_SlotLocker.activeSelf);

		Tap(pets.Info1, "Btn_PetChange");
		Tap(Open<MessageBox_BuySlot>(), "Btn_Buy");
		Assert.True(GameData.CheckOpenSlot);
		Assert.False(pets.Go_SlotLocker.activeSelf);

		Mng_MessageBox.instance.CreateMessageBox_MiniSATIInfo(new Vector3(0, 0, -85), 1);
		Tap(Open<MessageBox_MiniSATIInfo>(), "Btn_Equip");
		// Equipping the second pet asks which slot to use, and Btn_Slot1 puts pet index 1 into
		// slot 1.
		Tap(Open<MessageBox_CheckSlot>(), "Btn_Slot1");
		Assert.Equal(1, GameData.GetSelectedPetIndex(1));

		// Scene 3 is play. The selected SATI type 2 and both pets, types 0 and 16 in slots 0 and
		// 1, must carry over from the home screen's save.
		Application.LoadLevel(3);
		Play.Run(0.2f);
		Assert.Equal((SatisfactionType)2, Mng_Controller.SelectedSATIType);
		AIPet[] aiPets = SATIController.instance.aiPets;
		Assert.Equal(new[] { 0, 16 }, aiPets.Select(p => p.pet.Type.get()));
		Assert.Equal(new[] { 0, 1 }, aiPets.Select(p => p.SlotIndex));
	}

	[Fact]
	public void GoldForGemsChangesTheWalletAndAnUnpaidGemPackLeavesIt()
	{
		// Five cash at the charging page. The second gold pack trades all of it for 5500 gold, and
		// after a further second the gold label shows it with a thousands separator.
		Home(0, 5);
		Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -85), eMESSAGEBOX_SELECT.CHARGING_PAGE_GOLD, null);
		MessageBox_Select select = Open<MessageBox_Select>();
		Tap(select.GetComponentsInChildren<LIC_Select_GetSeed>()[1], "Btn_Action");
		Assert.Equal(5500, GameData.userinfo.Gold.get());
		Assert.Equal(0, GameData.userinfo.Cash.get());
		Play.Run(1f);
		Assert.Equal("5,500", select.Fnt_Gold.Text);

		// With no store purchase marked paid, the first gem pack adds nothing and cash stays at 0.
		Tap(select, "Btn_CashView");
		Tap(select.GetComponentsInChildren<LIC_Select_GetGemSeed>()[0], "Btn_Action");
		Assert.Equal(0, GameData.userinfo.Cash.get());
		Assert.Equal("0", select.Fnt_Cash.Text);

		// A request the store takes is only said to be under way: the gems come with the store's answer.
		StoreKitBilling.MarkPaid(StoreItemID.TestGem10);
		Tap(select.GetComponentsInChildren<LIC_Select_GetGemSeed>()[0], "Btn_Action");
		Assert.Equal(Localization.instance.Get("YouWillBeDead_Purchase"), Open<MessageBox_Yes>().Fnt_Message.Text);
		Assert.Equal(0, GameData.userinfo.Cash.get());
	}
}
