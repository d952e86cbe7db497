using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The device back button: open popups push what closes them, and the back button (or a popup's
/// own close going through here) pops the top one and calls its method.
/// </summary>
public class BackButtonManager : MonoBehaviour
{
	public List<BackState> listStack = new List<BackState>();
	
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
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Click_BtnBack();
		}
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
}
