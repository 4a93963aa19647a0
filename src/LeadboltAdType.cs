/// <summary>
/// Lists ad kinds whose integer values LeadboltAdIOS passes unchanged to native calls.
/// </summary>
public enum LeadboltAdType
{
    Banner = 0,
    Interstitial = 1,
    Overlay = 2,
    AppWall = 3,
    InAppAlert = 4,
    RichMedia = 5,
    Floating = 6,

    Unknown = 9999
}
