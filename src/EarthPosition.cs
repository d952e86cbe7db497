/// <summary>
/// Where the earth stands in a stage; Rnd picks Left or Right at the start.
/// </summary>
public enum EarthPosition { Left, Right, Rnd }
