// Stand-in for the tap handling that the EZ GUI buttons share: a tap calls methodToInvoke on
// scriptWithMethodToInvoke by name, as SendMessage would; no input of its own (the host calls Tap).
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public abstract class UIButtonBase : UIControlBase
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";

	// The host's tap: ignored while the control is disabled or UIManager input is locked.
	public void Tap()
	{
		if (!controlIsEnabled || UIManager.instance.InputLocked)
			return;
		OnTap();
		InvokeMethod();
	}

	// What a tap does to the control's own state before the method is called.
	protected virtual void OnTap()
	{
	}

	// Finds the method by name on the script's class or its bases, public or not, and calls it with
	// no argument or with this control when it takes one.
	void InvokeMethod()
	{
		MonoBehaviour script = scriptWithMethodToInvoke;
		if (script == null || string.IsNullOrEmpty(methodToInvoke))
			return;

		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (System.Type t = script.GetType(); t != null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(flags))
			{
				if (m.Name != methodToInvoke)
					continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] args;
				if (ps.Length == 0)
					args = null;
				else if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(this))
					args = new object[] { this };
				else
					continue;
				try
				{
					m.Invoke(script, args);
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return;
			}
		}
		Debug.LogWarning(name + ": " + script.GetType().Name + " has no method " + methodToInvoke + " to invoke");
	}
}
