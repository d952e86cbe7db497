/// <summary>
/// Constant values shared by the scripts.
/// </summary>
public static class CV
{
	/// <summary>Furniture kinds; the order follows the folder names that GameData indexes with them.</summary>
	public enum furniture { AUDIO, CARPET, CAT, CENTEREMBLEM, COMPUTER, FLOOR, INSTRUMENT, REFRIGERATOR, TV, WALL, WALLDECO }

	/// <summary>The collection book's tabs.</summary>
	public enum Dictionary { SATI, MINISATI, FRUIT }
	/// <summary>Cube grades, as the refrigerator's bronze, silver and gold buttons open them.</summary>
	public enum CUBE { BRONZE, SILVER, GOLD }
	/// <summary>A stage button on the map: stage index 0 to 29 (every fifth a boss), then the pet party (survival, stage index 30) and the stay button.</summary>
	public enum STAGE { _01, _02, _03, _04, _05, _06, _07, _08, _09, _10, _11, _12, _13, _14, _15, _16, _17, _18, _19, _20,
		_21, _22, _23, _24, _25, _26, _27, _28, _29, _30, _PETPARTY, STAY }
	/// <summary>Episode index on the map.</summary>
	public enum EPISODE { _01, _02, _03, _04 }
	/// <summary>Which tab the character screen opens on.</summary>
	public enum POPUP { SATI, MINISATI }

	/// <summary>How a message box's tapped button moves.</summary>
	public enum ClickMotion { PunchScale }

	/// <summary>
	/// Difficulty of a stage: how many hits of the current damage its apple takes (life / damage).
	/// Up to [0] is level 0 (easy), up to [1] level 1, ... past [3] level 4.
	/// </summary>
	public static readonly float[] DifficultySection = { 8f, 15f, 30f, 60f };

	/// <summary>Gold for sharing the game.</summary>
	public const int ShareReward = 1000;

	/// <summary>
	/// The login calendar's 7 days: day 1 cash, day 2 a bronze cube, day 3 cash, day 4 batteries,
	/// day 5 a furniture or a silver cube, day 6 items, day 7 a rare ticket.
	/// </summary>
	public static readonly int[] DailyItemCount = { 5, 1, 10, 5, 1, 3, 1 };

	/// <summary>
	/// Invite rewards: [0] batteries for each invited friend, [1] gold for each friend up to the
	/// tenth, [2] cash once ten friends are invited.
	/// </summary>
	public static readonly int[] InviteReward = { 1, 500, 20 };

	/// <summary>
	/// Whether a limited package may be offered (0 never; otherwise one time in two): [0] the gold
	/// package, [1] SATI 4, [2] SATI 5, [3] SATI 6.
	/// </summary>
	public static readonly int[] LimitedPackage_Probability = { 50, 50, 50, 50 };

	/// <summary>
	/// The sale store's packs bought with cash: [0] the electric pack, [1] the item pack; [0] how many
	/// (batteries, or each of the bomb, revival and chance items), [1] gold given with them, [2] the
	/// price in cash.
	/// </summary>
	public static readonly int[,] SaleStoreItem =
	{
		{ 10, 1000, 20 },
		{  3, 1000, 30 },
	};

	/// <summary>
	/// What a limited package holds, [package, itemSet, reward]: package 0 the gold pack, 1 to 4 the
	/// SATI4 to SATI7 packs; itemSet 0 when the player has the pack's SATI already, 1 when not;
	/// reward [0] gems, [1] gold, [2] tickets.
	/// </summary>
	public static readonly int[,,] LimitedPackageItem =
	{
		{ { 100, 50000,  0 }, { 100, 50000,  0 } },
		{ {  60, 20000, 10 }, {  30, 10000,  5 } },
		{ {  80, 30000, 15 }, {  40, 15000,  8 } },
		{ { 100, 40000, 20 }, {  50, 20000, 10 } },
		{ { 120, 50000, 25 }, {  60, 25000, 12 } },
	};

	/// <summary>
	/// The cats (the CAT furniture index 0 to 7): [0] least gold, [1] gold bound (not reached),
	/// [2] cash, [3] chance in percent that the cat brings gold, [4] minutes until it comes back.
	/// [7, 2] is the most cash any cat brings, below every gold amount.
	/// </summary>
	public static readonly int[,] CatRewardInfo =
	{
		{ 100,  201, 1, 90,  30 },
		{ 150,  301, 1, 90,  40 },
		{ 200,  401, 2, 85,  50 },
		{ 300,  501, 2, 85,  60 },
		{ 400,  701, 3, 80,  90 },
		{ 500,  901, 3, 80, 120 },
		{ 700, 1201, 4, 75, 180 },
		{ 900, 1501, 5, 75, 240 },
	};

	/// <summary>
	/// Reward for clearing an act (stages 0-9, 10-19, 20-29) of an episode, [episode, act, column]:
	/// [0] cash, [1] blueprint SATI type (0 none), [2] gold, [3] gold given instead of a blueprint
	/// that can no longer be had.
	/// </summary>
	public static readonly int[,,] ClearReward =
	{
		{ { 5, 1, 1000,  500 }, { 5, 1, 1500,  500 }, { 10, 1, 2000,  500 } },
		{ { 5, 2, 2000, 1000 }, { 5, 3, 2500, 1000 }, { 10, 2, 3000, 1000 } },
		{ { 5, 3, 3000, 1500 }, { 5, 4, 3500, 1500 }, { 10, 4, 4000, 1500 } },
		{ { 5, 5, 4000, 2000 }, { 5, 6, 4500, 2000 }, { 10, 6, 5000, 2000 } },
	};

	/// <summary>
	/// Where the blueprints of SATI type 1 to 6 are first won (ClearReward), by type - 1: [0] the
	/// episode, [1] the first act, [2] the last act.
	/// </summary>
	public static readonly int[,] SATI_GetEpisode =
	{
		{ 0, 0, 2 },
		{ 1, 0, 2 },
		{ 1, 1, 1 },
		{ 2, 1, 2 },
		{ 3, 0, 0 },
		{ 3, 1, 2 },
	};

	/// <summary>ClearReward for the hard mission.</summary>
	public static readonly int[,,] ClearReward_Hard =
	{
		{ { 10, 2, 2000, 1000 }, { 10, 3, 3000, 1000 }, { 20, 4, 4000, 1000 } },
		{ { 10, 4, 4000, 2000 }, { 10, 5, 5000, 2000 }, { 20, 5, 6000, 2000 } },
		{ { 10, 5, 6000, 3000 }, { 10, 6, 7000, 3000 }, { 20, 6, 8000, 3000 } },
		{ { 10, 6, 8000, 4000 }, { 10, 6, 9000, 4000 }, { 20, 6, 10000, 4000 } },
	};

	/// <summary>
	/// Chance in percent of each page of the power-up popup after a failed stage, indexed by PowerUp
	/// (0 UpgradeSATI ... 12 SATI06), by play type; each table adds up to 100. The popup moves the
	/// chance of a page that cannot help onto the others, in the table itself.
	/// </summary>
	public static readonly float[] PowerUpValue_Normal		= { 20f, 15f, 10f, 10f, 15f, 5f, 5f, 5f, 5f, 5f,  2f,  2f,  1f };
	public static readonly float[] PowerUpValue_Boss		= { 15f, 10f, 10f, 10f, 10f, 5f, 5f, 5f, 5f, 5f, 20f,  0f,  0f };
	public static readonly float[] PowerUpValue_OceanHero	= { 15f, 10f, 10f, 10f, 10f, 5f, 5f, 5f, 5f, 5f,  0f, 20f,  0f };
	public static readonly float[] PowerUpValue_SafeReturn	= { 15f, 10f, 10f, 10f, 10f, 5f, 5f, 5f, 5f, 5f,  0f,  0f, 20f };

	/// <summary>Kills that fill a bottle of level 0, by JuiceType; each bottle level adds as many again.</summary>
	public static readonly int[] JuiceMaxCount = { 100, 60, 80, 80, 60, 50, 30, 50, 30, 40 };

	/// <summary>
	/// Kills of its fruit that fill a juice bottle of a level.
	/// </summary>
	public static int GetJuiceMaxCountForLevel(JuiceType type, int bottleLevel)
	{
		return JuiceMaxCount[(int)type] * (bottleLevel + 1);
	}

	/// <summary>User levels in one column of AdvertiseReward.</summary>
	public const int AdvertiseLevelStep = 10;

	/// <summary>
	/// Amount of the free advertisement reward, [SelectedReward, user level / AdvertiseLevelStep]
	/// (levels 0-9, 10-19, 20-29): gold of the seed reward, counts of items and tickets, the cube's
	/// grade (0 bronze, 1 silver, 2 gold).
	/// </summary>
	public static readonly int[,] AdvertiseReward =
	{
		{   0,   0,   0 },	// None
		{   1,   1,   1 },	// GemSeed
		{ 100, 300, 500 },	// Seed
		{   1,   2,   3 },	// BombItems
		{   1,   1,   2 },	// RevivalItems
		{   1,   2,   3 },	// ChanceItems
		{   0,   1,   2 },	// Cube
		{   1,   1,   2 },	// NormalTicket
		{   0,   0,   0 },	// ShakeSpeedUp
	};

	/// <summary>
	/// The amount (or cube grade) of a free advertisement reward for a user level.
	/// </summary>
	public static int GetLevelOfAdvertise(SelectedReward reward, int userLevel)
	{
		return AdvertiseReward[(int)reward, userLevel / AdvertiseLevelStep];
	}
}
