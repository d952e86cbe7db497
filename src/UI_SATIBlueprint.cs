/*
 * Shows exactly one of six blueprint image sets, chosen by a type from 1 to 6, and forwards that
 * type to it. For example, type 3 activates only SATI3, hides the other five and calls
 * SATI3.Refresh(3).
 */
using UnityEngine;

public class UI_SATIBlueprint : MonoBehaviour {
	public UI_Blueprint_ImageSetting SATI1;
	public UI_Blueprint_ImageSetting SATI2;
	public UI_Blueprint_ImageSetting SATI3;
	public UI_Blueprint_ImageSetting SATI4;
	public UI_Blueprint_ImageSetting SATI5;
	public UI_Blueprint_ImageSetting SATI6;

	/// <summary>
	/// For a type outside 1 to 6, no object is shown or hidden and no Refresh is forwarded, so the
	/// previous display stays as it was.
	/// </summary>
	public void Refresh(int type){
		UI_Blueprint_ImageSetting m_ret = null;
		switch(type) { 
		case 1 : 
			SATI1.gameObject.SetActive(true);
			SATI2.gameObject.SetActive(false);
			SATI3.gameObject.SetActive(false);
			SATI4.gameObject.SetActive(false);
			SATI5.gameObject.SetActive(false);
			SATI6.gameObject.SetActive(false);
			m_ret = SATI1;
			break; 
		case 2 : 
			SATI1.gameObject.SetActive(false);
			SATI2.gameObject.SetActive(true);
			SATI3.gameObject.SetActive(false);
			SATI4.gameObject.SetActive(false);
			SATI5.gameObject.SetActive(false);
			SATI6.gameObject.SetActive(false);
			m_ret = SATI2;
			break;
		case 3 : 
			SATI1.gameObject.SetActive(false);
			SATI2.gameObject.SetActive(false);
			SATI3.gameObject.SetActive(true);
			SATI4.gameObject.SetActive(false);
			SATI5.gameObject.SetActive(false);
			SATI6.gameObject.SetActive(false);
			m_ret = SATI3;
			break;
		case 4 : 
			SATI1.gameObject.SetActive(false);
			SATI2.gameObject.SetActive(false);
			SATI3.gameObject.SetActive(false);
			SATI4.gameObject.SetActive(true);
			SATI5.gameObject.SetActive(false);
			SATI6.gameObject.SetActive(false);
			m_ret = SATI4;
			break;
		case 5 : 
			SATI1.gameObject.SetActive(false);
			SATI2.gameObject.SetActive(false);
			SATI3.gameObject.SetActive(false);
			SATI4.gameObject.SetActive(false);
			SATI5.gameObject.SetActive(true);
			SATI6.gameObject.SetActive(false);
			m_ret = SATI5;
			break;
		case 6 : 
			SATI1.gameObject.SetActive(false);
			SATI2.gameObject.SetActive(false);
			SATI3.gameObject.SetActive(false);
			SATI4.gameObject.SetActive(false);
			SATI5.gameObject.SetActive(false);
			SATI6.gameObject.SetActive(true);
			m_ret = SATI6;
			break;
		default : 
			break; 
		}
		if(m_ret != null){
			m_ret.Refresh(type);
		}
	}
}
