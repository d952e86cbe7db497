/*
 * Base for popup boxes. Show dims the screen at 0.8, adds a background prefab chosen by size and
 * unlocks input. The Anim_Show overloads lock input for the duration of their scale-up animation.
 * Die and Off close the box through the back-button stack when a manager exists, and subclasses
 * add closing behaviour by overriding DieListener, which Off calls first.
 */
using UnityEngine;
using System.Collections;

public class MessageBoxParent : MonoBehaviour
{
	public enum BoxSize
	{
		None = -1,
		Long,
		ThreeperTwo,
		Half,
		Short
	}
	
	protected GameObject Go_BackgroundImage;

	protected void Show(MonoBehaviour script, BoxSize bSize)
	{
		Mng_MessageBox.instance.PopupStart_BlackScreenPosition(gameObject, 0.8f, script);
		
		string bPath = string.Empty;
		
		// None maps to an empty path, so no background object is created and Go_BackgroundImage
		// keeps its previous value.
		switch(bSize)
		{
			case BoxSize.None:					bPath = string.Empty;										break;
			case BoxSize.Long:					bPath = "Prefabs/MessageBox/Back/BackLong";				break;
			case BoxSize.ThreeperTwo:			bPath = "Prefabs/MessageBox/Back/BackThreeperTwo";		break;
			case BoxSize.Half:					bPath = "Prefabs/MessageBox/Back/BackHalf";				break;
			case BoxSize.Short:					bPath = "Prefabs/MessageBox/Back/BackShort";				break;
		}
		
		if( bPath != string.Empty )
		{
			Go_BackgroundImage = Instantiate(Resources.Load(bPath)) as GameObject;
			if( Go_BackgroundImage != null )
			{
				Go_BackgroundImage.transform.parent = transform;
				Go_BackgroundImage.transform.localPosition = Vector3.zero;
				Go_BackgroundImage.transform.localScale = Vector3.one;
			}
		}
		
		UIManager.instance.UnlockInput();
	}
	
	protected void Anim_Show()
	{
		// Input stays locked for the animation plus 0.2 s: 0.7 s here and 0.3 s for the positioned
		// overload.
		float animTime = 0.5f;
		StartQuitFlag(animTime);
		
		Mng_UIMoving.Instance.UIMove_ScaleUp(gameObject, animTime);
	}
	
	protected void Anim_Show(Vector3 TmpPos)
	{
		float animTime = 0.1f;
		StartQuitFlag(animTime);
		
		Mng_UIMoving.Instance.UIMove_ScaleUp(gameObject, TmpPos, animTime);
	}
	
	protected void PunchScaleAnim(System.Collections.Generic.List<GameObject> GOs)
	{
		if(Mng_UIMoving.Instance != null)
		{
			Mng_UIMoving.Instance.UIBtnClickMotion(GOs, CV.ClickMotion.PunchScale);
		}
	}
	
	public void StartQuitFlag(float animTime)
	{
		UIManager.instance.LockInput();
		StartCoroutine(QuitFlag(animTime));
	}
	
	IEnumerator QuitFlag(float animTime)
	{
		yield return new WaitForSeconds(animTime+0.2f);
		UIManager.instance.UnlockInput();
	}
	
	public void Die()
	{
		// With a back-button manager present, closing goes through its back click; otherwise Off
		// runs directly.
		if(BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.Click_BtnBack();
		}
		else
		{
			Off();
		}
	}
	
	public void Off()
	{
		DieListener();
		
		if(BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.RemoveFinalStack(gameObject);
		}
		
		if(Mng_MessageBox.instance != null)
		{
			Mng_MessageBox.instance.PopupEnd_BlackScreenPosition();
		}
	}
	
	public virtual void DieListener()
	{
		
	}
}
