/// <summary>
/// Values of the mini-SATI pets: their damage by grade and level, the rock pets' damage bonus and the
/// gold pets' gold bonus.
/// </summary>
public static class CVPet
{
	/// <summary>Damage of a pet, [grade 0-4, level 0-4].</summary>
	public static readonly float[,] DefaultDamagePet =
	{
		{ 0.20f, 0.24f, 0.28f, 0.32f, 0.36f },
		{ 0.30f, 0.36f, 0.42f, 0.48f, 0.54f },
		{ 0.40f, 0.48f, 0.56f, 0.64f, 0.72f },
		{ 0.50f, 0.60f, 0.70f, 0.80f, 0.90f },
		{ 0.60f, 0.72f, 0.84f, 0.96f, 1.08f },
	};

	/// <summary>
	/// Share of damage that the equipped rock pets add, by their skill level 0-4.
	/// </summary>
	public static readonly float[] Rock_Normal_BonusDamageRate = { 0.05f, 0.10f, 0.15f, 0.20f, 0.25f };

	/// <summary>
	/// Property of the pets that bring in more gold (the rock pets' is 0).
	/// </summary>
	public const int GoldProperty = 1;

	/// <summary>
	/// Share of gold that the equipped gold pets add to a play's harvest, by their skill level 0-5
	/// (PetPlayAbilities.GetSkillLevel).
	/// </summary>
	public static readonly float[] Gold_Normal_BonusGoldRate = { 0.05f, 0.10f, 0.15f, 0.20f, 0.25f, 0.30f };

	public static float GetDefaultDamagePet(int grade, int level)
	{
		return DefaultDamagePet[grade, level];
	}
}
