/*
 * Runs a paged dialogue popup: Renew activates the contents, SetImage picks the speaker portrait,
 * name label, background size and optional extra art, and TextInCoroutine then shows the message
 * pages one at a time. Each page waits for a touch to be released before advancing, while
 * FixedUpdate blinks the arrow sprites as long as OnBlingArrow is set. SkeletonAnimIndex is
 * written by SetImage and read by the coroutine to decide whether a tutorial skeleton animation
 * plays after the last page. Finished lets outside code poll whether the pages are done, and a
 * final page also hides the whole popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Popup_Dialogue : MonoBehaviour
{
	public GameObject		GO_BlockBlack;
	
	public GameObject		GO_Contents;
	
	public GameObject		GO_CharacterImage;
	
	public Transform		Tf_ImageNormal;
	
	public Transform		Tf_ImageVeryBig;
	
	public GameObject		PS_BackGroundVeryBig;
	
	public GameObject		PS_BackGroundBig;
	
	public GameObject		PS_BackGroundSmall;
	
	public PackedSprite		PS_Character;
	
	public PackedSprite		PS_Boss;
	
	public SpriteText[]		Lbl_Name;
	
	public SpriteText[]		Lbl_Message;
	
	public PackedSprite		PS_Image;
	
	public SkeletonAnimation	skeletonTutorial;
	
	public GameObject		UI_Charging;
	
	public GameObject		UI_Pet;
	
	public PackedSprite[]	PS_Arrow;
	
	[System.NonSerialized]
	public bool				OnWaitingTouch;
	
	/// <summary>
	/// False while pages are running and true once the last page is dismissed; reset each time a
	/// page set starts.
	/// </summary>
	[System.NonSerialized]
	public bool				Finished	= false;
	
	/// <summary>
	/// -1 when no skeleton animation follows the dialogue; 100 or 103 when the last page plays one.
	/// </summary>
	[System.NonSerialized]
	public int				SkeletonAnimIndex	= 0;
	
	// ---------------
	
	private bool			OnBlingArrow	= false;
	
	/// <summary>
	/// Seconds accumulated since the arrows last toggled; reset at each page so the blink restarts
	/// in step.
	/// </summary>
	private float			TmpDeltaTime	= 0;
	
	// ---------------------------------------------------
	
	public void ShowBlock()
	{
		GO_BlockBlack.SetActive(true);
	}
	
	public void HideBlock()
	{
		GO_BlockBlack.SetActive(false);				
	}
	
	/// <summary>
	/// Shows several pages in order; the string overload wraps a single message into a one-element
	/// array and runs the same path.
	/// </summary>
	public void Renew(DialogueFace dialogueFace, string[] Message, int ImageIndex, bool FinalPage)
	{
		GO_Contents.SetActive(true);
		
		SetImage(dialogueFace, ImageIndex);
		
		StartCoroutine(TextInCoroutine(Message, FinalPage));
	}

	public void Renew(DialogueFace dialogueFace, string Message, int ImageIndex, bool FinalPage)
	{
		GO_Contents.SetActive(true);
		
		SetImage(dialogueFace, ImageIndex);
		
		string[] Messages = new string[] { Message };
		
		StartCoroutine(TextInCoroutine(Messages, FinalPage));
	}
	
	// ---------------------------------------------------
	
	private void SetImage(DialogueFace dialogueFace, int ImageIndex)
	{
		// The popup is activated first, since a coroutine cannot be started on an inactive object
		// and Renew starts one right after this call.
		gameObject.SetActive(true);
		
		//-1:small 0~99:big, 100~ :veryBig
		bool IsBossCharacter = true;
		// An unlisted face leaves IsBossCharacter true and index 0, so the first boss animation is
		// shown and the name is looked up with an empty key.
		int TmpCharacterPlayAnimIndex = 0;
		
		string TmpLocalizationKey = string.Empty;
		
		switch (dialogueFace)
		{
		case DialogueFace.DJ0:
			TmpLocalizationKey = "UIDrK";
			TmpCharacterPlayAnimIndex = 0;
			// Named non-boss speakers play from PS_Character; every boss keeps IsBossCharacter
			// true and plays from PS_Boss, so boss indices count separately from 0.
			IsBossCharacter = false;
			break;
		case DialogueFace.DJ1:
			TmpLocalizationKey = "UIDrK";
			TmpCharacterPlayAnimIndex = 1;
			IsBossCharacter = false;
			break;
		case DialogueFace.DJ2:
			TmpLocalizationKey = "UIDrK";
			TmpCharacterPlayAnimIndex = 2;
			IsBossCharacter = false;
			break;
		case DialogueFace.Staff:
			TmpLocalizationKey = "UIStaff";
			TmpCharacterPlayAnimIndex = 3;
			IsBossCharacter = false;
			break;
		case DialogueFace.SpaceMan:
			TmpLocalizationKey = "UISpaceMan";
			TmpCharacterPlayAnimIndex = 4;
			IsBossCharacter  = false;
			break;
		case DialogueFace.Captain:
			TmpLocalizationKey = "UICaptain";
			TmpCharacterPlayAnimIndex = 5;
			IsBossCharacter = false;
			break;
		case DialogueFace.China:
			TmpLocalizationKey = "UIChina";
			TmpCharacterPlayAnimIndex = 6;
			IsBossCharacter = false;
			break;
		case DialogueFace.BossApple0:
			TmpLocalizationKey = "UIApplianBoss0";
			TmpCharacterPlayAnimIndex = 0;
			break;
		case DialogueFace.BossApple1:
			TmpLocalizationKey = "UIApplianBoss1";
			TmpCharacterPlayAnimIndex = 1;
			break;
		case DialogueFace.BossApple2:
			TmpLocalizationKey = "UIApplianBoss2";
			TmpCharacterPlayAnimIndex = 2;
			break;
		case DialogueFace.BossAppleHard0:
			TmpLocalizationKey = "UIApplianHardBoss0";
			TmpCharacterPlayAnimIndex = 3;
			break;
		case DialogueFace.BossAppleHard1:
			TmpLocalizationKey = "UIApplianHardBoss1";
			TmpCharacterPlayAnimIndex = 4;
			break;
		case DialogueFace.BossAppleHard2:
			TmpLocalizationKey = "UIApplianHardBoss2";
			TmpCharacterPlayAnimIndex = 5;
			break;
		case DialogueFace.BossOrange0:
			TmpLocalizationKey = "UIMandarianBoss0";
			TmpCharacterPlayAnimIndex = 6;
			break;
		case DialogueFace.BossOrange1:
			TmpLocalizationKey = "UIMandarianBoss1";
			TmpCharacterPlayAnimIndex = 7;
			break;
		case DialogueFace.BossOrange2:
			TmpLocalizationKey = "UIMandarianBoss2";
			TmpCharacterPlayAnimIndex = 8;
			break;
		case DialogueFace.BossPear0:
			TmpLocalizationKey = "UIPearBoss0";
			TmpCharacterPlayAnimIndex = 9;
			break;
		case DialogueFace.BossPear1:
			TmpLocalizationKey = "UIPearBoss1";
			TmpCharacterPlayAnimIndex = 10;
			break;
		case DialogueFace.BossPear2:
			TmpLocalizationKey = "UIPearBoss2";
			TmpCharacterPlayAnimIndex = 11;
			break;
		case DialogueFace.BossPineapple0:
			TmpLocalizationKey = "UIPineapplianBoss0";
			TmpCharacterPlayAnimIndex = 12;
			break;
		case DialogueFace.BossPineapple1:
			TmpLocalizationKey = "UIPineapplianBoss1";
			TmpCharacterPlayAnimIndex = 13;
			break;
		case DialogueFace.BossPineapple2:
			TmpLocalizationKey = "UIPineapplianBoss2";
			TmpCharacterPlayAnimIndex = 14;
			break;
		case DialogueFace.BossStrawberry0:
			TmpLocalizationKey = "UIStrawberrianBoss0";
			TmpCharacterPlayAnimIndex = 15;
			break;
		case DialogueFace.BossStrawberry1:
			TmpLocalizationKey = "UIStrawberrianBoss1";
			TmpCharacterPlayAnimIndex = 16;
			break;
		case DialogueFace.BossStrawberry2:
			TmpLocalizationKey = "UIStrawberrianBoss2";
			TmpCharacterPlayAnimIndex = 17;
			break;
		case DialogueFace.BossWatermelon0:
			TmpLocalizationKey = "UIWatermelonianBoss0";
			TmpCharacterPlayAnimIndex = 18;
			break;
		case DialogueFace.BossWatermelon1:
			TmpLocalizationKey = "UIWatermelonianBoss1";
			TmpCharacterPlayAnimIndex = 19;
			break;
		case DialogueFace.BossWatermelon2:
			TmpLocalizationKey = "UIWatermelonianBoss2";
			TmpCharacterPlayAnimIndex = 20;
			break;
		case DialogueFace.BossDragonFruit0:
			TmpLocalizationKey = "UIDragonFruitBoss0";
			TmpCharacterPlayAnimIndex = 21;
			break;
		case DialogueFace.BossDragonFruit1:
			TmpLocalizationKey = "UIDragonFruitBoss1";
			TmpCharacterPlayAnimIndex = 22;
			break;
		case DialogueFace.BossDragonFruit2:
			TmpLocalizationKey = "UIDragonFruitBoss2";
			TmpCharacterPlayAnimIndex = 23;
			break;
		case DialogueFace.BossGrape0:
			TmpLocalizationKey = "UIGrapeBoss0";
			TmpCharacterPlayAnimIndex = 24;
			break;
		case DialogueFace.BossGrape1:	
			TmpLocalizationKey = "UIGrapeBoss1";
			TmpCharacterPlayAnimIndex = 25;
			break;
		case DialogueFace.BossGrape2:
			TmpLocalizationKey = "UIGrapeBoss2";
			TmpCharacterPlayAnimIndex = 26;
			break;
		}
		
		// Both portrait sprites are hidden first so only the chosen one remains visible; an index
		// outside that sprite's animation list leaves both hidden.
		PS_Character.gameObject.SetActive(false);
		PS_Boss.gameObject.SetActive(false);
		
		if (!IsBossCharacter)
		{
			if (TmpCharacterPlayAnimIndex >= 0 && TmpCharacterPlayAnimIndex < PS_Character.animations.Length)
			{
				PS_Character.gameObject.SetActive(true);
			
				PS_Character.PlayAnim(TmpCharacterPlayAnimIndex);
			}
		}
		else
		{
			if (TmpCharacterPlayAnimIndex >= 0 && TmpCharacterPlayAnimIndex < PS_Boss.animations.Length)
			{
				PS_Boss.gameObject.SetActive(true);
				
				PS_Boss.PlayAnim(TmpCharacterPlayAnimIndex);
			}
		}
		
		// Every name label gets the same localized name.
		for (int i = 0; i < Lbl_Name.Length; i++)
		{
			Lbl_Name[i].Text = Localization.instance.Get(TmpLocalizationKey);
		}
		
		// Extra art from a previous call is cleared before the branches below turn on the part
		// this ImageIndex needs.
		SkeletonAnimIndex		= -1;
		UI_Charging.SetActive(false);
		UI_Pet.SetActive(false);
		skeletonTutorial.gameObject.SetActive(false);
		
		PS_BackGroundVeryBig.SetActive(false);
		PS_BackGroundBig.SetActive(false);
		PS_BackGroundSmall.SetActive(false);
		
		if (ImageIndex < 0)
		{
			PS_BackGroundSmall.SetActive(true);
			GO_CharacterImage.transform.position = Tf_ImageNormal.position;
		}
		else if (ImageIndex < 100)
		{
			PS_BackGroundBig.SetActive(true);
			GO_CharacterImage.transform.position = Tf_ImageNormal.position;
			
			PS_Image.gameObject.SetActive(true);
			// ImageIndex 0 to 99 is used directly as the animation index of PS_Image.
			PS_Image.PlayAnim(ImageIndex);
		}
		else
		{
			PS_BackGroundVeryBig.SetActive(true);
			GO_CharacterImage.transform.position = Tf_ImageVeryBig.position;
			
			// Within the very-big range only 100 to 103 add extra content: 100 and 103 queue a
			// skeleton animation for the coroutine, and 101 and 102 show fixed UI objects; other
			// values show only the large background.
			switch (ImageIndex)
			{
			case 100:
				SkeletonAnimIndex = 100;
				break;
			case 101:
				UI_Charging.SetActive(true);
				break;
			case 102:
				UI_Pet.SetActive(true);
				break;
				
			case 103:
				SkeletonAnimIndex = 103;
				break;
			}
		}
	}
	
	// ---------------------------------------------------
		
	private IEnumerator TextInCoroutine(string[] Message, bool FinalPage)
	{
		int MessageIndex = 0;
		Finished = false;
	
		while (true)
		{
			// Labels inactive in the hierarchy are skipped, so only currently visible labels are
			// cleared and filled.
			for (int i = 0; i < Lbl_Message.Length; i++)
			{
				if (Lbl_Message[i].gameObject.activeInHierarchy)
				{
					Lbl_Message[i].Text = string.Empty;
				}
			}
			
			OnBlingArrow = false;
			TmpDeltaTime = 0;
			
			for (int i = 0; i <  PS_Arrow.Length; i++)
			{
				PS_Arrow[i].gameObject.SetActive(false);
			}
			
			char[] msg = Message[MessageIndex].ToCharArray();
			
			int touchCount = 0;
			
			for (int i = 0; i < Lbl_Message.Length; i++)
			{
				if (Lbl_Message[i].gameObject.activeInHierarchy)
				{
					Lbl_Message[i].Text = Message[MessageIndex];
				}
			}
			
			// MessageIndex now points past the page on screen, so MessageIndex >= Message.Length
			// means this is the last page.
			MessageIndex++;
			
			// On the last page a queued skeleton animation starts looping, and the coroutine waits
			// for its track's EndTime before the touch prompt appears.
			if (MessageIndex >= Message.Length && SkeletonAnimIndex >= 0)
			{
				float TmpAnimTime = 0f;
				
				skeletonTutorial.state.ClearTracks();
				
				switch (SkeletonAnimIndex)
				{
				case 100:
					skeletonTutorial.state.SetAnimation(0, "tuto_01", true);
					skeletonTutorial.gameObject.SetActive(true);
					TmpAnimTime = skeletonTutorial.state.GetCurrent(0).EndTime;
					break;
					
				case 103:	
					skeletonTutorial.state.SetAnimation(0, "tuto_02", true);
					skeletonTutorial.gameObject.SetActive(true);
					TmpAnimTime = skeletonTutorial.state.GetCurrent(0).EndTime;
					break;
				}
				
				if (TmpAnimTime > 0)
				{
					yield return new WaitForSeconds(TmpAnimTime);
				}
			}
						
			// WaitForSeconds runs on scaled time, so this and the other pauses stall while
			// Time.timeScale is 0.
			yield return new WaitForSeconds(0.2f);
			
			for (int i = 0; i < PS_Arrow.Length; i++)
			{
				PS_Arrow[i].gameObject.SetActive(true);
			}
			
			TmpDeltaTime = 0;

			OnBlingArrow = true;
			
			// LastTouchCount starts at -1 so a touch released before this loop cannot count; the
			// page advances only when a frame with at least one touch is followed by a frame with
			// none, that is, on release.
			int LastTouchCount = -1;
			touchCount = 0;
			while (true)
			{
				touchCount = 0;
				touchCount = Input.touchCount;
				
				if (LastTouchCount >= 1 && touchCount <= 0)
				{
					break;
				}
				
				LastTouchCount = touchCount;
				
				// Touch state is sampled once per physics step.
				yield return new WaitForFixedUpdate();
			}
			
			FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickPage");			
			
			// After the last page the loop ends; otherwise a 0.1 s gap separates the click from
			// the next page's text.
			if (MessageIndex >= Message.Length)
			{
				break;
			}
			
			yield return new WaitForSeconds(0.1f);
		}
		
		Finished = true;
		
		// Deactivating the object also halts FixedUpdate, so the arrows stop blinking until the
		// popup is shown again.
		if (FinalPage)
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Time.deltaTime inside FixedUpdate returns the fixed step, so with a 0.02 s step the arrows
	/// flip every 25 steps, giving a one-second blink cycle.
	/// </summary>
	private void FixedUpdate()
	{
		if (OnBlingArrow)
		{
			TmpDeltaTime += Time.deltaTime;
			if (TmpDeltaTime >= 0.5f)
			{
				TmpDeltaTime = 0;
			
				for (int i = 0; i < PS_Arrow.Length; i++)
				{
					// Each arrow flips its own state; they were all activated together, so they
					// blink in step.
					if (PS_Arrow[i].gameObject.activeInHierarchy)
					{
						PS_Arrow[i].gameObject.SetActive(false);
					}
					else
					{
						PS_Arrow[i].gameObject.SetActive(true);
					}
				}
			}
		}
	}
}
