/*
 * Wraps native iOS ad functions behind a lazily created singleton. The first call to Instance
 * builds the object and reads section ids from the LeadboltAdAgent component on the scene object
 * named LeadboltAdAgent, trimming them and calling Init when any is non-empty. Every other public
 * method forwards to one native function, passing LeadboltAdType as its integer value, and does
 * nothing unless running as the iPhone player. DisableAd alone combines calls, destroying each ad
 * type before switching ads off natively.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

public class LeadboltAdIOS
{
    /// <summary>
    /// These entry points are resolved from the app's own binary, as "__Internal" means in Unity,
    /// so they exist only in the iOS build; that is why every wrapper below checks the platform
    /// before calling.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _em_LeadboltAd_Init(
        string secIdBanner,
        string secIdInterstitial,
        string secIdOverlay,
        string secIdAppWall,
        string secIdInAppAlert,
        string secIdRichMedia,
        string secIdFloating,
        string secIdReengagement);

    [DllImport ("__Internal")]
    private static extern void _em_LeadboltAd_LoadAd(
        int adType,
        bool hide);

    [DllImport ("__Internal")]
    private static extern void _em_LeadboltAd_DestroyAd(int adType);

    [DllImport ("__Internal")]
    private static extern void _em_LeadboltAd_ShowAd(int adType);

    [DllImport ("__Internal")]
    private static extern void _em_LeadboltAd_DisableAd();

    [DllImport ("__Internal")]
    private static extern void _em_LeadboltAd_EnableAd();

    [DllImport ("__Internal")]
    private static extern bool _em_LeadboltAd_IsAdEnabled();

    [DllImport ("__Internal")]
    private static extern void _em_LeadboltAd_onFocusGot();

    [DllImport ("__Internal")]
    private static extern void _em_LeadboltAd_onFocusLost();


    /// <summary>
    /// Private so that an object can only be obtained through Instance, which also loads the agent
    /// configuration.
    /// </summary>
    private LeadboltAdIOS() {}
    /// <summary>
    /// Set once by Instance and never cleared, so the agent configuration is read at most once per
    /// run.
    /// </summary>
    private static LeadboltAdIOS _instance = null;

    /// <summary>
    /// Writes each of the eight iOS section ids back onto the agent in normalized form: null
    /// becomes empty and anything else is trimmed, so "  123 " is stored as "123". If the scene
    /// object or its component is missing, nothing changes and Init is not called.
    /// </summary>
    private void GrabConfigFromAgent()
    {
        GameObject leadboltObj = GameObject.Find("LeadboltAdAgent");
        if (leadboltObj != null)
        {
            LeadboltAdAgent agent = leadboltObj.GetComponent<LeadboltAdAgent>();
            if (agent != null)
            {
                if (agent.sectionIdBannerIOS != null)
                {
                    agent.sectionIdBannerIOS = agent.sectionIdBannerIOS.Trim();
                }
                else
                {
                    agent.sectionIdBannerIOS = string.Empty;
                }

                if (agent.sectionIdInterstitialIOS != null)
                {
                    agent.sectionIdInterstitialIOS = agent.sectionIdInterstitialIOS.Trim();
                }
                else
                {
                    agent.sectionIdInterstitialIOS = string.Empty;
                }

                if (agent.sectionIdOverlayIOS != null)
                {
                    agent.sectionIdOverlayIOS = agent.sectionIdOverlayIOS.Trim();
                }
                else
                {
                    agent.sectionIdOverlayIOS = string.Empty;
                }

                if (agent.sectionIdAppWallIOS != null)
                {
                    agent.sectionIdAppWallIOS = agent.sectionIdAppWallIOS.Trim();
                }
                else
                {
                    agent.sectionIdAppWallIOS = string.Empty;
                }

                if (agent.sectionIdInAppAlertIOS != null)
                {
                    agent.sectionIdInAppAlertIOS = agent.sectionIdInAppAlertIOS.Trim();
                }
                else
                {
                    agent.sectionIdInAppAlertIOS = string.Empty;
                }

                if (agent.sectionIdRichMediaIOS != null)
                {
                    agent.sectionIdRichMediaIOS = agent.sectionIdRichMediaIOS.Trim();
                }
                else
                {
                    agent.sectionIdRichMediaIOS = string.Empty;
                }

                if (agent.sectionIdFloatingIOS != null)
                {
                    agent.sectionIdFloatingIOS = agent.sectionIdFloatingIOS.Trim();
                }
                else
                {
                    agent.sectionIdFloatingIOS = string.Empty;
                }

                if (agent.sectionIdReengagementIOS != null)
                {
                    agent.sectionIdReengagementIOS = agent.sectionIdReengagementIOS.Trim();
                }
                else
                {
                    agent.sectionIdReengagementIOS = string.Empty;
                }

                // Init runs only if at least one id is non-empty after trimming; an id of only
                // spaces trims to empty, so an agent whose fields are all blank or null skips Init
                // here.
                if (agent.sectionIdBannerIOS != string.Empty || agent.sectionIdInterstitialIOS != string.Empty || agent.sectionIdOverlayIOS != string.Empty || agent.sectionIdAppWallIOS != string.Empty || agent.sectionIdInAppAlertIOS != string.Empty || agent.sectionIdRichMediaIOS != string.Empty || agent.sectionIdFloatingIOS != string.Empty || agent.sectionIdReengagementIOS != string.Empty)
                {
                    Init(agent.sectionIdBannerIOS, agent.sectionIdInterstitialIOS, agent.sectionIdOverlayIOS, agent.sectionIdAppWallIOS, agent.sectionIdInAppAlertIOS, agent.sectionIdRichMediaIOS, agent.sectionIdFloatingIOS, agent.sectionIdReengagementIOS);
                }
            }
        }
    }

	/// <summary>
	/// Lazily creates the singleton; if the agent object is not in the scene at this first call,
	/// later calls will not look for it again, though Init can still be called directly.
	/// </summary>
	public static LeadboltAdIOS Instance()
    {
		if (_instance == null)
        {
            _instance = new LeadboltAdIOS();
            _instance.GrabConfigFromAgent();
        }
        return _instance;
    }

    public void Init(string secIdBanner, string secIdInterstitial, string secIdOverlay, string secIdAppWall, string secIdInAppAlert, string secIdRichMedia, string secIdFloating, string secIdReengagement)
    {
        // Off the iPhone player, including the editor, the call is silently skipped.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _em_LeadboltAd_Init(secIdBanner, secIdInterstitial, secIdOverlay, secIdAppWall, secIdInAppAlert, secIdRichMedia, secIdFloating, secIdReengagement);
        }
    }

    /// <summary>
    /// Passes the enum's integer value, so Interstitial goes as 1, with hide passed through
    /// unchanged; what hide does is decided natively.
    /// </summary>
    public void LoadAd(LeadboltAdType adType, bool hide)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _em_LeadboltAd_LoadAd((int)adType, hide);
        }
    }
    
    /// <summary>
    /// Forwards one ad type's integer value; DisableAd calls this once per type.
    /// </summary>
    public void DestroyAd(LeadboltAdType adType)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _em_LeadboltAd_DestroyAd((int)adType);
        }
    }

    /// <summary>
    /// Forwards the integer value of the type, in the same way as LoadAd and DestroyAd.
    /// </summary>
    public void ShowAd(LeadboltAdType adType)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _em_LeadboltAd_ShowAd((int)adType);
        }
    }

    public void DisableAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Destroys each enum type from Banner to Floating, leaving out Unknown, before the
            // native disable call; each DestroyAd repeats the platform check, which is already
            // true here.
            DestroyAd(LeadboltAdType.Banner);
            DestroyAd(LeadboltAdType.Interstitial);
            DestroyAd(LeadboltAdType.Overlay);
            DestroyAd(LeadboltAdType.AppWall);
            DestroyAd(LeadboltAdType.InAppAlert);
            DestroyAd(LeadboltAdType.RichMedia);
            DestroyAd(LeadboltAdType.Floating);
            _em_LeadboltAd_DisableAd();
        }
    }

    /// <summary>
    /// Only switches the native flag back on; nothing destroyed by DisableAd is reloaded from this
    /// side.
    /// </summary>
    public void EnableAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _em_LeadboltAd_EnableAd();
        }
    }

    public bool IsAdEnabled()
    {
        // Defaults to true, so callers off the device see ads as enabled; only on the iPhone
        // player does the native result replace it.
        bool isEnabled = true;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            isEnabled = _em_LeadboltAd_IsAdEnabled();
        }
        return isEnabled;
    }

    /// <summary>
    /// Forwards to the native focus-gained call; no state is kept on this side.
    /// </summary>
    public void onFocusGot()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _em_LeadboltAd_onFocusGot();
        }
    }

    /// <summary>
    /// Forwards to the native focus-lost call, mirroring onFocusGot.
    /// </summary>
    public void onFocusLost()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _em_LeadboltAd_onFocusLost();
        }
    }
}
