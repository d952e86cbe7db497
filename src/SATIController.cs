using UnityEngine;

/// <summary>
/// The SATI on the earth and its mini-SATI pets. Tf_SATI is reachable without the instance, as the
/// enemies aim at it.
/// </summary>
public class SATIController : MonoBehaviour
{
	public static Transform Tf_SATI;
	
	public AIPet[] aiPets;
	
	public SkeletonSATI skeletonSATI;
	
	private static SATIController s_Instance = null;
	public static SATIController instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(SATIController)) as SATIController;
			}
			return s_Instance;
		}
	}
	
	void Awake()
	{
		Tf_SATI = transform;
	}
	
	/// <summary>
	/// The SATI readies its sound ball for a shot.
	/// </summary>
	public void PlayAnim_AttackReady()
	{
		skeletonSATI.AttackReady();
	}
}
