/*
 * Shows the dictionary box with a radio tab for each category and refreshes the wallet text. It
 * can open on top of another message box, which it hides and remembers. On close, that box is
 * restored instead of returning to the main view. The tab handlers re-run Init with no new box and
 * no show animation, so the remembered box is kept.
 */
using UnityEngine;

public class MessageBox_Dictionary : MessageBoxParent
{
	private GameObject temp;
	private GameObject otherTemp;
	/// <summary>
	/// A null messagebox keeps the previously remembered box, so switching tabs does not forget
	/// which box to restore.
	/// </summary>
	public void Init( int selectNumber, GameObject messagebox, bool ShowAnim )
	{
		if( messagebox		!= null )	temp				= messagebox;
		if( temp			!= null)	temp.SetActive(false);

		DictionaryFrame.Init(( CV.Dictionary )selectNumber);
		for( int i = 0; i < Rbtns.Length; ++i)
		{
			// The selected tab is moved to z -0.5 with state 0, and the others to z -0.1 with
			// state 1, so the selected tab draws in front.
			if( selectNumber == i )
			{
				Rbtns[i].transform.localPosition = new Vector3( Rbtns[i].transform.localPosition.x,
				                                               Rbtns[i].transform.localPosition.y,
				                                               -0.5f);
				Rbtns[i].SetState(0);
			}
			else
			{
				Rbtns[i].transform.localPosition = new Vector3( Rbtns[i].transform.localPosition.x,
				                                               Rbtns[i].transform.localPosition.y,
				                                               -0.1f);
				Rbtns[i].SetState(1);
			}
		}
		Refresh();
		
		Show( this , MessageBoxParent.BoxSize.Long );
		if( ShowAnim ) Anim_Show();
	}
	
	void Selected_SATIView()
	{
		FrequencyFunction.OneShotAudio( "Sounds/UI/menu_click" );
		Init(0, null, false);
	}
	
	void Selected_MiniSATIView()
	{
		FrequencyFunction.OneShotAudio( "Sounds/UI/menu_click" );
		Init(1, null, false);
	}
	
	void Selected_FruitView()
	{
		FrequencyFunction.OneShotAudio( "Sounds/UI/menu_click" );
		Init(2, null, false);
	}

	
	/// <summary>
	/// With a remembered box, the dictionary restores it, and otherTemp's inventory if set, clears
	/// the mini SATI selector's DuplicateFlag, and hides itself. It does not scale out. Without
	/// one, it refreshes the main view and scales out.
	/// </summary>
	public override void DieListener ()
	{
		if( temp!= null )
		{
			FrequencyFunction.OneShotAudio( "Sounds/UI/button_quit" );
			temp.SetActive(true);
			
			if( otherTemp!=null)
			{
				otherTemp.SetActive(true);
				MessageBox_Inventory Inven = otherTemp.GetComponent<MessageBox_Inventory>();
				if( Inven != null )
				{
					Inven.PurchaseRefreshImm();
				}
				otherTemp = null;
			}
			
			MB_Select_MiniSATI mb = FindObjectOfType(typeof(MB_Select_MiniSATI)) as MB_Select_MiniSATI;
			if( mb!= null) mb.DuplicateFlag = false;
			
			gameObject.SetActive(false);
			temp = null;
		}
		else
		{
			if( Mng_Main.Instance != null	 )	
				Mng_Main.Instance.ViewSetting();
			
			if( Mng_UIMoving.Instance != null )
				Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, false, Go_BackgroundImage );
		}
	}
	
	/// <summary>
	/// Maps a zero-based position to a sparse id. Positions 1 to 21 step through groups of three
	/// (10, 11, 12, then 20, 21, 22, and so on), 29 gives 1000, and 50 gives 75. Any index outside
	/// 0 to 64 returns 0, the same as index 0.
	/// </summary>
	public int IndexFixForFruit(int index)
	{
		int value = 0;
		switch( index )
		{
		case 0: value = 0; break;

		case 1: value = 10; break;
		case 2: value = 11; break;
		case 3: value = 12; break;
			
		case 4: value = 20; break;
		case 5: value = 21; break;
		case 6: value = 22; break;
				
		case 7: value = 30; break;
		case 8: value = 31; break;
		case 9: value = 32; break;
			
		case 10: value = 40; break;
		case 11: value = 41; break;
		case 12: value = 42; break;
			
		case 13: value = 50; break;
		case 14: value = 51; break;
		case 15: value = 52; break;
			
		case 16: value = 60; break;
		case 17: value = 61; break;
		case 18: value = 62; break;
			
		case 19: value = 70; break;
		case 20: value = 71; break;
		case 21: value = 72; break;
						
		case 22: value = 80; break;
					
		case 23: value = 90; break;
			
		case 24: value = 100; break;
				
		case 25: value = 110; break;
			
		case 26: value = 120; break;
			
		case 27: value = 130; break;
		
		case 28: value = 140; break;
								
		case 29: value = 1000; break;
		case 30: value = 1001; break;
		case 31: value = 1002; break;
						
		case 32: value = 1010; break;
		case 33: value = 1011; break;
		case 34: value = 1012; break;
		
		case 35: value = 1020; break;
		case 36: value = 1021; break;
		case 37: value = 1022; break;
		
		case 38: value = 1030; break;
		case 39: value = 1031; break;
		case 40: value = 1032; break;
		
		case 41: value = 1040; break;
		case 42: value = 1041; break;
		case 43: value = 1042; break;
		
		case 44: value = 1050; break;
		case 45: value = 1051; break;
		case 46: value = 1052; break;
		
		case 47: value = 1060; break;
		case 48: value = 1061; break;
		case 49: value = 1062; break;
			
		case 50: value = 75; break;
		case 51: value = 76; break;
		case 52: value = 77; break;
			
		case 53: value = 85; break;
		case 54: value = 86; break;
		case 55: value = 87; break;
			
		case 56: value = 150; break;
		case 57: value = 160; break;
		case 58: value = 170; break;
			
		case 59: value = 1070; break;
		case 60: value = 1071; break;
		case 61: value = 1072; break;
			
		case 62: value = 1080; break;
		case 63: value = 1081; break;
		case 64: value = 1082; break;
		}
		
		return value;
	}
	
	public SpriteText fnt_Cash;
	public SpriteText fnt_Gold;
	
	/// <summary>
	/// Sets the gold and cash labels immediately, while PurchaseRefresh goes through RenewGoldCash.
	/// </summary>
	void Refresh()
	{
		if( Mng_Wallet.Instance != null )
		{
			Mng_Wallet.Instance.RenewImmediately(fnt_Gold, fnt_Cash);
		}
	}
	
	public void PurchaseRefresh()
	{
		if( Mng_Wallet.Instance != null )
		{
			Mng_Wallet.Instance.RenewGoldCash(fnt_Gold,fnt_Cash);
		}
	}
	
	public UIRadioBtn[] Rbtns;
	public MB_Dictionary DictionaryFrame;
}
