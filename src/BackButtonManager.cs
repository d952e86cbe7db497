using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The device back button: open popups push what closes them, and the back button (or a popup's
/// own close going through here) pops the top one and calls its method. While blocked (by a screen
/// that must not be left, or by the home tutorial) the back button does nothing.
/// </summary>
public class BackButtonManager : MonoBehaviour
{
	public List<BackState> listStack = new List<BackState>();
	public bool Block;		// 뒤로가기 막음 
	
	private static BackButtonManager s_Instance = null;
	public static BackButtonManager Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(BackButtonManager)) as BackButtonManager;
			}
			return s_Instance;
		}
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && !Block
			&& !(Mng_MainTutorial.Instance != null && Mng_MainTutorial.Instance.IsBackButtonBlock))
		{
			Click_BtnBack();
		}
	}
	
	public void SetBlockState(bool IsBlock)
	{
		Block = IsBlock;
	}
	
	public void AddStack(BackState State)
	{
		listStack.Add(State);
	}
	
	/// <summary>
	/// Whether the top of the stack is this object's entry with this method.
	/// </summary>
	public bool IsMyStack(GameObject Target, string MethodName)
	{
		if(listStack.Count == 0)	return false;
		BackState Top = listStack[listStack.Count - 1];
		return Top.Target == Target && Top.MethodName == MethodName;
	}
	
	public void Click_BtnBack()
	{
		if(listStack.Count == 0)	return;
		BackState Top = listStack[listStack.Count - 1];
		listStack.RemoveAt(listStack.Count - 1);
		Top.Target.SendMessage(Top.MethodName);
	}
	
	/// <summary>
	/// A popup that closes on its own takes its last entry off the stack (gone already when the back
	/// button closed it).
	/// </summary>
	public void RemoveFinalStack(GameObject Target)
	{
		for(int i = listStack.Count - 1; i >= 0; i--)
		{
			if(listStack[i].Target == Target)
			{
				listStack.RemoveAt(i);
				return;
			}
		}
	}
}
