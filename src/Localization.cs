using UnityEngine;
using System.Collections;
using Procurios.Public;

/// <summary>
/// The strings that the screens show, read once from the string table
/// Resources/TextAssets/Localization (a JSON object of key to text). A key that the table does not
/// hold is shown as the key itself.
/// </summary>
public class Localization
{
	private static Localization s_Instance = null;
	
	public static Localization instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = new Localization();
			}
			return s_Instance;
		}
	}
	
	private Hashtable Table;
	
	private Localization()
	{
		TextAsset TmpAsset = Resources.Load("TextAssets/Localization", typeof(TextAsset)) as TextAsset;
		Table = JSON.JsonDecode(TmpAsset.text) as Hashtable;
	}
	
	public string Get(string key)
	{
		if(Table.ContainsKey(key))
			return (string)Table[key];
		return key;
	}
}
