/// <summary>
/// Who speaks a line of a dialogue (Popup_Dialogue picks the portrait and the name by it): the
/// doctor's three moods, the other named speakers, then each boss's three looks.
/// </summary>
public enum DialogueFace
{
	DJ0,
	DJ1,
	DJ2,
	Staff,
	SpaceMan,
	Captain,
	China,
	BossApple0,
	BossApple1,
	BossApple2,
	BossAppleHard0,
	BossAppleHard1,
	BossAppleHard2,
	BossOrange0,
	BossOrange1,
	BossOrange2,
	BossPear0,
	BossPear1,
	BossPear2,
	BossPineapple0,
	BossPineapple1,
	BossPineapple2,
	BossStrawberry0,
	BossStrawberry1,
	BossStrawberry2,
	BossWatermelon0,
	BossWatermelon1,
	BossWatermelon2,
	BossDragonFruit0,
	BossDragonFruit1,
	BossDragonFruit2,
	BossGrape0,
	BossGrape1,
	BossGrape2
}
