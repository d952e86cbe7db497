/// <summary>
/// Weather of a stage; sheets store it as a number.
/// </summary>
public enum Weather { Sun }
