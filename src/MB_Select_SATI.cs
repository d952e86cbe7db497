/*
 * Shows one SATI at a time. Refresh records the focused type and looks it up in the owned list to
 * choose between the purchased and unpurchased panels. It then updates the scroll list, skill view
 * and name label, and saves ally state. The SelectSATI0 to SelectSATI6 handlers pass types 0 to 6
 * with byClick set, and Information opens the dictionary entry for the focused type.
 */
using UnityEngine;
using System.Collections.Generic;

public class MB_Select_SATI : MonoBehaviour
{
	public SpriteText Fnt_SATIName;
	
	public UI_IsPurchaseSATI mIsPurchaseSATI;
	public UI_IsNotPurchaseSATI mIsNotPurchaseSATI;
	public UI_SATIScrollList SatiScrollList;
	public UI_SATISkill SATISkill;
	
	/// <summary>
	/// Holds the focused type, which Information and CurrentSATIType read back.
	/// </summary>
	SInt FocusOnSATIType = new SInt();
	
	public void Init()
	{
		SatiScrollList.Init();
		mIsPurchaseSATI.Init();
		mIsNotPurchaseSATI.Init();
		Refresh(GameData.GetSelectedSATIType, false);
	}
	
	public void Refresh(int type, bool byClick)
	{	
		FocusOnSATIType.set(type);
		
		bool TmpPurchasedFlag = false;
		int level = 0;
		
		for(int i=0; i<GameData.satis.Count; i++)
		{
			if(GameData.satis[i].Type.get() == type)
			{
				TmpPurchasedFlag = true;
				PlayerPrefs.SetInt("Selected_SATI", type);
				level = GameData.satis[i].Level.get();
				break;
			}
		}
		
		if(TmpPurchasedFlag)
		{
			IsPurchaseSATIRefresh(type, level);
		}
		else
		{
			// An unowned type 0 skips both panel refreshes, so the panels keep their previous
			// state.
			if(type > 0)
			{
				IsNotPurchaseSATIRefresh(type);
			}
		}
		
		SatiScrollList.Refresh(this);
		SATISkill.Refresh( type );
		Fnt_SATIName.Text = GameData.SetSATIName(type);
		
		if(byClick)
		{
			// Owned types play the setup sound and others the click sound; both cases notify the
			// MessageBox_SATI_MINISATI found in the scene.
			if(TmpPurchasedFlag)
			{
				FrequencyFunction.OneShotAudio("Sounds/UI/button_setup");
			}
			else
			{
				FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
			}
			MessageBox_SATI_MINISATI scriptMB = FindObjectOfType(typeof(MessageBox_SATI_MINISATI)) as MessageBox_SATI_MINISATI;
			if(scriptMB != null)
			{
				scriptMB.OnUpdateFlag();
			}
		}
		
		// Runs on every call, including the one from Init.
		GameData.SaveAllyState();
	}
	
	void IsPurchaseSATIRefresh(int type, int level)
	{
		mIsPurchaseSATI.gameObject.SetActive(true);
		mIsNotPurchaseSATI.gameObject.SetActive(false);
		
		mIsPurchaseSATI.Refresh(type, level);
	}
	
	void IsNotPurchaseSATIRefresh(int type)
	{
		mIsPurchaseSATI.gameObject.SetActive(false);
		mIsNotPurchaseSATI.gameObject.SetActive(true);

		mIsNotPurchaseSATI.Refresh(type);
	}
	
	void SelectSATI0() 
	{
		Refresh(0, true);
	}
	
	public void SelectSATI1() 
	{
		Refresh(1, true);
	}
	
	void SelectSATI2() 
	{
		Refresh(2, true);
	}
	
	void SelectSATI3() 
	{
		Refresh(3, true);
	}
	
	void SelectSATI4() 
	{
		Refresh(4, true);
	}
	
	void SelectSATI5() 
	{
		Refresh(5, true);
	}
	
	void SelectSATI6() 
	{
		Refresh(6, true);
	}

	void Information()
	{
		int type = FocusOnSATIType.get();
		bool isExist = BookManager.IsExistPetInCollect("SATI", type);
		
		FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickIcon");
		
		if(Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.CreateMiniBox_Dictionary(new Vector3(0, 0, -90), isExist, CV.Dictionary.SATI, type);
		}
	}
	
	public int CurrentSATIType()
	{
		return FocusOnSATIType.get();
	}
}
