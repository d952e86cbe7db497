/*
 * Shows one ranking row by writing a rank number, a user name and an already formatted score into
 * three text labels.
 */
using UnityEngine;

public class ListItem_Rank : MonoBehaviour {

	public SpriteText Lbl_Rank;
	public SpriteText Lbl_UserName;
	public SpriteText Lbl_Score;

	public void SetValues( int Rank, string UserName, string Score ) {
		this.Lbl_Rank.Text = Rank.ToString();
		this.Lbl_UserName.Text = UserName;
		this.Lbl_Score.Text = Score;
	}
}
