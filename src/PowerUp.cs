/// <summary>
/// The pages of the power-up popup after a failed stage. The value is the page number: it indexes
/// the popup's Items and the CV.PowerUpValue_ chance tables (13 pages, 0 to 12).
/// </summary>
public enum PowerUp
{
	None = -1,
	UpgradeSATI = 0,
	Earth = 1,
	Item_Bomb = 2,
	Item_Revival = 3,
	UpgradePet = 4,
	Item_Random = 5,
	Blueprint = 6,
	GetPet = 7,
	Fusion = 8,
	DoubleSlot = 9,
	SATI03 = 10,
	SATI05 = 11,
	SATI06 = 12
}
