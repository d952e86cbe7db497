using UnityEngine;

/// <summary>
/// A part of the play screen that the tutorial lights up (GO_Target, brought above the dark block)
/// with its explanation beside it (GO_Explanation), shown only while it is lit.
/// </summary>
public class EmphasisObject : MonoBehaviour
{
	public GameObject GO_Target;
	public GameObject GO_Explanation;

	public void ShowExplanation()
	{
		GO_Explanation.SetActive(true);
	}

	public void HideExplanation()
	{
		GO_Explanation.SetActive(false);
	}
}
