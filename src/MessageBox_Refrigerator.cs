using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The refrigerator: the juice bottles that the killed fruits fill, each opening a bronze, silver
/// or gold cube. It hides the box that opened it until it closes.
/// </summary>
public class MessageBox_Refrigerator : MessageBoxParent
{
	private static MessageBox_Refrigerator s_Instance = null;
	public static MessageBox_Refrigerator Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(MessageBox_Refrigerator)) as MessageBox_Refrigerator;
			}
			return s_Instance;
		}
	}

	public List<MB_Refrigerator> MB_Juices = new List<MB_Refrigerator>();		// 쥬스 병, JuiceType 순 

	private GameObject temp;

	public void Init(GameObject messagebox)
	{
		if (messagebox != null) temp = messagebox;
		if (temp != null) temp.SetActive(false);

		Show(this, BoxSize.Long);

		// 병마다 종류를 정하고 처치 수를 채운다 ("new" 표시는 병 위에)
		for (int i = 0; i < MB_Juices.Count; i++)
		{
			MB_Juices[i].SetMyType((JuiceType)i);
			MB_Juices[i].BottleSetting();
			MB_Juices[i].Init(MB_Juices[i].gameObject);
		}

		Anim_Show();
	}

	/// <summary>
	/// A bottle's three cube buttons show the cube of their grade.
	/// </summary>
	public void CubeValueSetting(PackedSprite bronze, PackedSprite silver, PackedSprite gold)
	{
		bronze.PlayAnim((int)CV.CUBE.BRONZE);
		silver.PlayAnim((int)CV.CUBE.SILVER);
		gold.PlayAnim((int)CV.CUBE.GOLD);
	}

	public override void DieListener()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

		if (temp != null)
		{
			temp.SetActive(true);
			temp = null;
			gameObject.SetActive(false);
		}
		else
		{
			if (Mng_Main.Instance != null) Mng_Main.Instance.ViewSetting();
			if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, false, Go_BackgroundImage);
		}
	}
}
