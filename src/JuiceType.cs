/// <summary>
/// The refrigerator's juice bottles, one a fruit, in the fruits' book order. The value indexes the
/// bottle tables (CV.JuiceMaxCount), the bottle's logo and name frames and its "JuiceNoti" key.
/// </summary>
public enum JuiceType
{
	Apple,
	BigApple,
	Pear,
	Orange,
	Strawberry,
	Pineapple,
	Watermelon,
	Banana,
	DragonFruit,
	Grape
}
