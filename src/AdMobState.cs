/// <summary>
/// Kinds of ad unit that PluginIDManager.GetAdMobID looks up.
/// </summary>
public enum AdMobState { Interstitial, Banner }
