/// <summary>
/// Store platform of the build.
/// </summary>
public enum OSType { Android, iOS, Amazon }
