/// <summary>
/// Kind of hidden mission of a stage; sheets store it as a number.
/// </summary>
public enum HiddenMissionType { NoDamage }
