using UnityEngine;

public class UI_SetSonicDamage : MonoBehaviour 
{
	public UIProgressBar PgBar_SATI;
	public UIProgressBar PgBar_MiniSATI0;
	public UIProgressBar PgBar_MiniSATI1;
	public SpriteText Fnt_Damage;

	// PvP일 경우에만 사용
	public bool IsCheckPetDamage;

	public void Refresh()
	{
		float fTotalSATIDamage = CVSATI.GetDefaultDamageSATI( 5, Mng_Upgrade.SATIMaxLevel );

		float fTotalDamage = fTotalSATIDamage;

		if ( IsCheckPetDamage == false )
			Fnt_Damage.Text = Mathf.RoundToInt( GameData.GetSATIDamage * 100.0f ).ToString( "N0" );
		else
		{
			// Pet의 데미지를 계산해줘야 한다.
			float fMinSATIDamage = CVPet.GetDefaultDamagePet( 4, 4 );

			fTotalDamage += fMinSATIDamage * 2.0f;

			// The pet bars start at the main bar's value for this Refresh; each pet bar is
			// stacked past the one before
			// it.
			PgBar_SATI.Value = GameData.GetSATIDamage / fTotalDamage;
			PgBar_MiniSATI0.Value = PgBar_SATI.Value + ( GameData.GetPetDamage0 / fTotalDamage );

			if ( PgBar_MiniSATI1.Value > 0.0f )
				PgBar_MiniSATI1.Value = PgBar_MiniSATI0.Value + ( GameData.GetPetDamage1 / fTotalDamage );
			else
				PgBar_MiniSATI1.Value = PgBar_SATI.Value + ( GameData.GetPetDamage1 / fTotalDamage );

			Fnt_Damage.Text = Mathf.RoundToInt( GameData.GetCurDamage * 100.0f ).ToString( "N0" );
		}

		// In PvP the divisor counts the main damage plus twice the pet default, so the main share
		// shrinks to leave room for pet portions.
		PgBar_SATI.Value = GameData.GetSATIDamage / fTotalDamage;
	}
}
