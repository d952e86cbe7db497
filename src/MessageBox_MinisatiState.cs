/*
 * Confirmation box for mini pet actions. Init shows one of three panels (inventory expansion,
 * fusion or sell), initialises its script, and stores a target object and method name. Pressing
 * Yes sends that method name to the target with SendMessage, removes this box from the back-button
 * stack and closes it. DieListener then plays a click sound if the box closed through Yes, or the
 * quit sound if it was dismissed.
 */
using UnityEngine;

public class MessageBox_MinisatiState : MessageBoxParent
{
	public GameObject Go_Box;
	public GameObject Go_Fusion;
	public GameObject Go_Sell;

	public SpriteText Fnt_Title;
	public SpriteText Fnt_Note1;
	public SpriteText Fnt_Note2;

	public UIButton Btn_Shot;
	public GameObject Go_CashIcon;
	public GameObject Go_GoldIcon;

	private GameObject CallbackGameObject;
	private string CallbackFuntion;
	/// <summary>
	/// Stays true unless Yes was pressed, selecting the quit sound on close; DieListener sets it
	/// back to true.
	/// </summary>
	private bool isJustQuit = true;

	/// <summary>
	/// minisatiIndex is passed only to the fusion and sell panels; the expansion panel ignores it.
	/// </summary>
	public void Init(BoxState state, GameObject callBackObject, string callBackFuntion, int minisatiIndex)
	{
		CallbackGameObject = callBackObject;
		CallbackFuntion = callBackFuntion;

		switch(state)
		{
		case BoxState.InventorySizeUp:
			Go_Fusion.SetActive(false);
			Go_Sell.SetActive(false);
			Go_Box.SetActive(true);
			MB_MinisatiState_Box InvenSizeScript = GetComponentInChildren<MB_MinisatiState_Box>();
			if(InvenSizeScript != null)
			{
				InvenSizeScript.Init();
			}

			break;
			
		case BoxState.Fusion:
			Go_Box.SetActive(false);
			Go_Sell.SetActive(false);
			Go_Fusion.SetActive(true);
			MB_MinisatiState_Fusion FusionScript = GetComponentInChildren<MB_MinisatiState_Fusion>();
			if(FusionScript != null)
			{
				FusionScript.Init(minisatiIndex);
			}
			break;
			
		case BoxState.Sell:
			Go_Box.SetActive(false);
			Go_Fusion.SetActive(false);
			Go_Sell.SetActive(true);
			MB_MinisatiState_Sell SellScript = GetComponentInChildren<MB_MinisatiState_Sell>();
			if(SellScript != null)
			{
				SellScript.Init(minisatiIndex);
			}
			break;
		}

		Show(this, BoxSize.Short);
	}

	/// <summary>
	/// Left anchoring moves the button label to x = -45 at 90% scale, and centre anchoring restores
	/// x = 0 at full scale.
	/// </summary>
	public void SetFontAnchor(AnchorState aState)
	{
		SpriteText BtnFnt = Btn_Shot.GetComponentInChildren<SpriteText>();
		switch(aState)
		{
		case AnchorState.Left:
			BtnFnt.Anchor = SpriteText.Anchor_Pos.Middle_Left;
			BtnFnt.transform.localPosition = new Vector3(-45, 0, -1);
			BtnFnt.transform.localScale = Vector3.one * 0.9f;
			break;
			
		case AnchorState.Center:
			BtnFnt.Anchor = SpriteText.Anchor_Pos.Middle_Center;
			BtnFnt.transform.localPosition = new Vector3(0, 0, -1);
			BtnFnt.transform.localScale = Vector3.one;
			break;
		}
	}

	private void Yes()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_buy");
		Callback(CallbackGameObject, CallbackFuntion);
	}

	private void Callback(GameObject TmpTarget, string TmpFunction) 
	{ 
		if (TmpTarget != null) 
		{ 
			// SendMessage runs the named method on any component of the target, so callers can
			// name private methods such as InventorySizeUp.
			TmpTarget.SendMessage(TmpFunction);
		}
		isJustQuit = false;
		if (BackButtonManager.Instance!=null)
			BackButtonManager.Instance.RemoveFinalStack(this.gameObject);
		
		//창 끄기
		Off();
	}
	
	public override void DieListener()
	{
		if(isJustQuit)
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");
		}
		else
		{
			FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		}

		isJustQuit = true;
		Destroy(this.gameObject);
	}
}
