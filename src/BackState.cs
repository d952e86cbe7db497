using UnityEngine;

/// <summary>
/// One entry of the back-button stack: the object to answer the back button and its method.
/// </summary>
public class BackState
{
	public GameObject	Target;
	public string		MethodName;
	
	public BackState(GameObject TmpTarget, string TmpMethodName)
	{
		Target		= TmpTarget;
		MethodName	= TmpMethodName;
	}
}
