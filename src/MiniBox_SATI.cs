using System;
using UnityEngine;

/// <summary>
/// 역할 :
/// 1. 구입한 위성에 대해 스크롤 리스트를 만들어 유니티 UI로 보여준다.
/// 2. 구입기능, 업그레이드는 여기선 불가하다.
/// </summary>
public class MiniBox_SATI : MessageBoxParent
{
	public UIScrollList myList;
	
	SInt currentType = new SInt();

	/// <summary>
	/// Scrolls to the selected satellite only if the player owns it; the list position is the number
	/// of owned types below the selected type.
	/// </summary>
	public void Init()
	{
		currentType.set(GameData.GetSelectedSATIType);
		ScrollListRefresh();
		for (int n = 0; n < GameData.satis.Count; ++n)
		{
			if (GameData.satis[n].Type.get() == GameData.GetSelectedSATIType)
			{
				int pos = 0;
				for (int t = 0; t < GameData.GetSelectedSATIType; ++t)
				{
					for (int m = 0; m < GameData.satis.Count; ++m)
					{
						if (GameData.satis[m].Type.get() == t)
						{
							++pos;
							break;
						}
					}
				}
				myList.ScrollToItem(pos, 0f);
				break;
			}
		}

		Show(this, BoxSize.Short);

		Anim_Show();
	}

	void ScrollListRefresh()
	{
		if (myList != null
			&& myList.gameObject.activeInHierarchy == true)
		{
			myList.ClearList(true);

			// 위성 종류에 대한 for문
			for (int n = 0; n < 7; ++n)
			{
				int index = n;
				for (int m = 0; m < GameData.satis.Count; ++m)
				{
					// 특정 위성 종류에 대해
					if (index == GameData.satis[m].Type.get())
					{
						GameObject preObject = Instantiate(Resources.Load("Prefabs/ListItem/LIC_SATI")) as GameObject;
						if (preObject != null)
						{
							// Only x and y are scaled by the resolution factor; z is left as is.
							preObject.transform.localScale = new Vector3(preObject.transform.localScale.x * ResolutionController.heightRevision
							, preObject.transform.localScale.y * ResolutionController.heightRevision
							, preObject.transform.localScale.z);
							preObject.transform.parent = myList.transform;

							UIListItemContainer uiLIC = preObject.GetComponent<UIListItemContainer>();
							LIC_SATI licSATI = preObject.GetComponent<LIC_SATI>();
							if (licSATI != null)
							{
								licSATI.MiniBoxRefresh(this, index, false);
							}

							myList.AddItem(uiLIC);
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// These seven handlers are called by name from list items, one per satellite type.
	/// </summary>
	void SelectSATI0()
	{
		SetType(0);
	}

	void SelectSATI1()
	{
		SetType(1);
	}

	void SelectSATI2()
	{
		SetType(2);
	}

	void SelectSATI3()
	{
		SetType(3);
	}

	void SelectSATI4()
	{
		SetType(4);
	}

	void SelectSATI5()
	{
		SetType(5);
	}

	void SelectSATI6()
	{
		SetType(6);
	}

	void SetType(int Type)
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_setup");
		currentType.set(Type);
		Die();
	}

	public override void DieListener()
	{
		// Saving and refreshing happen only when the choice changed; closing without picking keeps
		// currentType at the current selection.
		if (GameData.GetSelectedSATIType != currentType.get())
		{
			PlayerPrefs.SetInt("Selected_SATI", currentType.get());

			if (MessageBox_Ready.instance != null)
			{
				GameData.SaveAllyState();
				if (UI_SetReady_SATIMiniSATI.Instance != null)
				{
					UI_SetReady_SATIMiniSATI.Instance.Init();
					MessageBox_Ready.instance.OnUpgradeFlag();
				}
			}
		}

		if (Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIMove_ScaleDown(this.gameObject, false, Go_BackgroundImage);
		}
	}
}
