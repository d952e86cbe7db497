/// <summary>
/// Scene indexes that the scripts compare with Application.loadedLevel: the home scene is 2
/// (0 boot, 1 tutorial play, 2 home, 3 play, 4 loading, 5 cartoon, 6 stage map).
/// </summary>
public enum eStageLevel
{
	Menu = 2
}
