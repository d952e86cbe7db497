/// <summary>
/// Publishing partner of the build; picks the IDs that PluginIDManager hands out.
/// </summary>
public enum CompanyType { Fenrevio, Baidu, Selnelio }
