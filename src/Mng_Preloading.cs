using UnityEngine;

/// <summary>
/// The root of the boot scene, which stays until the message boxes are pooled: the pooling sets
/// stayFlag when it has ended, and the boot may go on.
/// </summary>
public class Mng_Preloading : MonoBehaviour
{
	public bool stayFlag;		// 프리 로딩 끝: 다음으로 넘어가도 됨 
}
