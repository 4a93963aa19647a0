/*
 * Here the platform stays at LinuxPlayer. One test runs scene loading and each bridge call the
 * other tests use, all inside NativeCalls, and expects nothing to be printed.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Off the device (the platform left at this machine's) neither bridge sends anything.
/// </summary>
public class OffDeviceTests : SceneTest
{
    [Fact]
    public void NoCallIsSentAndAdsReportEnabled()
    {
        // Both flags start false, so the true assertions prove the values came from IsAdEnabled.
        bool androidEnabled = false;
        bool iOSEnabled = false;
        string[] calls = NativeCalls(() =>
        {
            // Ids are set for both platforms, so an empty output cannot be explained by the skip
            // for blank ids.
            LoadScene(RuntimePlatform.LinuxPlayer, a =>
            {
                a.sectionIdBannerAndroid = "1";
                a.sectionIdBannerIOS = "1";
            });
            LeadboltAdAndroid android = LeadboltAdAndroid.Instance();
            android.Init("1", "2", "3", "4", "5", "6", "7", "8");
            android.LoadAd(LeadboltAdType.Banner, false);
            android.ShowAd(LeadboltAdType.Banner);
            android.DestroyAd(LeadboltAdType.Banner);
            android.DisableAd();
            android.EnableAd();
            android.LoadReengagement();
            androidEnabled = android.IsAdEnabled();
            LeadboltAdIOS iOS = LeadboltAdIOS.Instance();
            iOS.Init("1", "2", "3", "4", "5", "6", "7", "8");
            iOS.LoadAd(LeadboltAdType.Banner, false);
            iOS.ShowAd(LeadboltAdType.Banner);
            iOS.DestroyAd(LeadboltAdType.Banner);
            iOS.DisableAd();
            iOS.EnableAd();
            iOS.onFocusLost();
            iOS.onFocusGot();
            iOSEnabled = iOS.IsAdEnabled();
        });

        // No line should be printed, and both bridges should still report ads as enabled.
        Assert.Empty(calls);
        Assert.True(androidEnabled);
        Assert.True(iOSEnabled);
    }
}
