/*
 * Places a friend's picture on the map: scales it by the width revision, loads a 64x64 image for
 * the id, then reparents it under the CheckStage whose episode and stage match.
 */
using UnityEngine;

public class MapFriendSetting : MonoBehaviour
{
	public PackedSprite Ps_Image;
	
	public void Init(int episode, int stage, string id)
	{
		// scale은 가로값으로 1비율로 따른다.
		transform.localScale = new Vector3(transform.localScale.x * ResolutionController.widthRevision,
											transform.localScale.y * ResolutionController.widthRevision,
											1);

		Ps_Image.PlayAnim(0);
		Android_Facebook.Instance.SetImage(Ps_Image, id, 64, 64);
		
		CheckStage[] checkStage = FindObjectsOfType(typeof(CheckStage)) as CheckStage[];
		if(checkStage != null)
		{
			for(int i = 0; i<checkStage.Length; i++)
			{
				// If no CheckStage matches, the object keeps its current parent.
				if((int)checkStage[i].myEpisode == episode && (int)checkStage[i].myStage == stage)
				{
					transform.parent = checkStage[i].transform;
					checkStage[i].FBPictureLocation(this.gameObject);
					break;
				}
			}
		}
	}
}
