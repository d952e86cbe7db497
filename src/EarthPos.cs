/// <summary>
/// Which earth a stage plays on: the normal earth or the ocean hero ship.
/// </summary>
public enum EarthPos { Normal, OceanHero }
