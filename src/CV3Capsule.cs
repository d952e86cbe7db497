/// <summary>
/// Amounts of the three-capsule prizes: cash and coin ranges by grade (both ends can be drawn),
/// gold as a share of the stage's reward gold by grade, and item counts by grade.
/// </summary>
public static class CV3Capsule
{
	public const int Cash_A_Min = 1;
	public const int Cash_A_Max = 3;
	public const int Cash_B_Min = 3;
	public const int Cash_B_Max = 5;
	public const int Cash_C_Min = 5;
	public const int Cash_C_Max = 10;

	public const int Coin_A_Min = 1;
	public const int Coin_A_Max = 2;
	public const int Coin_B_Min = 2;
	public const int Coin_B_Max = 4;

	// Gold = the stage's reward gold x Gold_DefaultRate x the grade's rate.
	public const float Gold_DefaultRate = 0.5f;
	public const float Gold_A_Rate = 1.0f;
	public const float Gold_B_Rate = 1.5f;
	public const float Gold_C_Rate = 2.0f;

	// Count of the item won.
	public const int Item_A = 1;
	public const int Item_B = 2;
}
