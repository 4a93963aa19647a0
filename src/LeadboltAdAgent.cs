using UnityEngine;

/// <summary>
/// The scene object "LeadboltAdAgent" holds this component. Both bridges read their section ids from
/// it, trim them and write them back.
/// </summary>
public class LeadboltAdAgent : MonoBehaviour
{
    public string sectionIdBannerAndroid;
    public string sectionIdInterstitialAndroid;
    public string sectionIdOverlayAndroid;
    public string sectionIdAppWallAndroid;
    public string sectionIdInAppAlertAndroid;
    public string sectionIdRichMediaAndroid;
    public string sectionIdFloatingAndroid;
    public string sectionIdReengagementAndroid;

    public string sectionIdBannerIOS;
    public string sectionIdInterstitialIOS;
    public string sectionIdOverlayIOS;
    public string sectionIdAppWallIOS;
    public string sectionIdInAppAlertIOS;
    public string sectionIdRichMediaIOS;
    public string sectionIdFloatingIOS;
    public string sectionIdReengagementIOS;

    /// <summary>
    /// Sets both bridges going while the agent is in the scene, so each reads its ids and sends Init.
    /// </summary>
    private void Awake()
    {
        LeadboltAdAndroid.Instance().SetNativeHelper(new LeadboltAdNativeHelper());
        LeadboltAdIOS.Instance();
    }
}
