/*
 * Each test loads a scene on iOS and uses NativeCalls to collect what the library writes to file
 * descriptor 1. For each call checked here, that output is one line named _em_LeadboltAd_ followed
 * by the bridge method's name. Setup runs outside NativeCalls, so its output is not counted. The
 * SceneTest constructor clears the bridge's _instance field before every test, so no bridge from
 * an earlier test's scene is reused.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The iOS jobs, from the agent's start to the stand-in library linked as "__Internal".
/// </summary>
public class LeadboltAdIOSTests : SceneTest
{
    [Fact]
    public void StartTrimsIdsWritesThemBackAndSendsInitInOrder()
    {
        LeadboltAdAgent agent = null;
        string[] calls = NativeCalls(() => agent = LoadScene(RuntimePlatform.IPhonePlayer, a =>
        {
            // This matches the Android case: the start should trim " 1 " to "1" and turn null into
            // an empty string, both in the Init call and in the fields written back.
            a.sectionIdBannerIOS = " 1 ";
            a.sectionIdInterstitialIOS = null;
            a.sectionIdOverlayIOS = "3";
            a.sectionIdAppWallIOS = "4\t";
            a.sectionIdInAppAlertIOS = "5";
            a.sectionIdRichMediaIOS = "6";
            a.sectionIdFloatingIOS = "7";
            a.sectionIdReengagementIOS = " 8";
        }));

        // Exactly one Init line is expected, carrying the eight ids in field order.
        Assert.Equal(new[] { "_em_LeadboltAd_Init(\"1\", \"\", \"3\", \"4\", \"5\", \"6\", \"7\", \"8\")" }, calls);
        Assert.Equal("1", agent.sectionIdBannerIOS);
        Assert.Equal("", agent.sectionIdInterstitialIOS);
        Assert.Equal("4", agent.sectionIdAppWallIOS);
        Assert.Equal("8", agent.sectionIdReengagementIOS);
    }

    [Fact]
    public void StartSendsNoInitWhenAllIdsAreBlank()
    {
        string[] calls = NativeCalls(() => LoadScene(RuntimePlatform.IPhonePlayer, a =>
        {
            a.sectionIdBannerIOS = "  ";
            a.sectionIdOverlayIOS = "";
            a.sectionIdReengagementIOS = "\t";
        }));

        Assert.Empty(calls);
    }

    [Fact]
    public void StartSendsNoInitWhenTheAgentIsRenamedOrInactive()
    {
        string[] calls = NativeCalls(() =>
        {
            // The first agent never becomes active, so its Awake never runs. The second is active
            // but named AdAgent, which the engine's Find does not match.
            LoadScene(RuntimePlatform.IPhonePlayer, a => a.sectionIdBannerIOS = "1", active: false);
            LoadScene(RuntimePlatform.IPhonePlayer, a => a.sectionIdBannerIOS = "1", name: "AdAgent");
        });

        Assert.Empty(calls);
    }

    [Fact]
    public void InitSendsIdsAsGiven()
    {
        LoadScene(RuntimePlatform.IPhonePlayer);

        // When Init is called directly, " 1 " and "" pass through unchanged, so trimming is
        // expected only on the start's path.
        string[] calls = NativeCalls(() => LeadboltAdIOS.Instance().Init(" 1 ", "2", "", "4", "5", "6", "7", "8"));

        Assert.Equal(new[] { "_em_LeadboltAd_Init(\" 1 \", \"2\", \"\", \"4\", \"5\", \"6\", \"7\", \"8\")" }, calls);
    }

    [Fact]
    public void LoadAdSendsTheTypeNumberAndHide()
    {
        LoadScene(RuntimePlatform.IPhonePlayer);

        string[] calls = NativeCalls(() => LeadboltAdIOS.Instance().LoadAd(LeadboltAdType.Interstitial, true));

        // Interstitial is expected to be sent as type 1, with hide as true.
        Assert.Equal(new[] { "_em_LeadboltAd_LoadAd(1, true)" }, calls);
    }

    [Fact]
    public void ShowAdSendsTheTypeNumber()
    {
        LoadScene(RuntimePlatform.IPhonePlayer);

        string[] calls = NativeCalls(() => LeadboltAdIOS.Instance().ShowAd(LeadboltAdType.AppWall));

        Assert.Equal(new[] { "_em_LeadboltAd_ShowAd(3)" }, calls);
    }

    [Fact]
    public void DestroyAdSendsTheTypeNumber()
    {
        LoadScene(RuntimePlatform.IPhonePlayer);

        string[] calls = NativeCalls(() => LeadboltAdIOS.Instance().DestroyAd(LeadboltAdType.Floating));

        Assert.Equal(new[] { "_em_LeadboltAd_DestroyAd(6)" }, calls);
    }

    [Fact]
    public void DisableAdDestroysTheSevenTypesInOrderThenDisables()
    {
        LoadScene(RuntimePlatform.IPhonePlayer);

        string[] calls = NativeCalls(() => LeadboltAdIOS.Instance().DisableAd());

        // Types 0 to 6 are destroyed in ascending order before the one disable call.
        Assert.Equal(new[]
        {
            "_em_LeadboltAd_DestroyAd(0)", "_em_LeadboltAd_DestroyAd(1)", "_em_LeadboltAd_DestroyAd(2)", "_em_LeadboltAd_DestroyAd(3)",
            "_em_LeadboltAd_DestroyAd(4)", "_em_LeadboltAd_DestroyAd(5)", "_em_LeadboltAd_DestroyAd(6)", "_em_LeadboltAd_DisableAd()"
        }, calls);
    }

    [Fact]
    public void EnableAdSendsEnable()
    {
        LoadScene(RuntimePlatform.IPhonePlayer);

        string[] calls = NativeCalls(() => LeadboltAdIOS.Instance().EnableAd());

        Assert.Equal(new[] { "_em_LeadboltAd_EnableAd()" }, calls);
    }

    [Fact]
    public void IsAdEnabledAnswersTheNativeState()
    {
        LoadScene(RuntimePlatform.IPhonePlayer);
        LeadboltAdIOS bridge = LeadboltAdIOS.Instance();

        // Disabling first means that a true result after EnableAd shows a real change of state,
        // not an untouched default.
        bridge.DisableAd();
        Assert.False(bridge.IsAdEnabled());
        bridge.EnableAd();
        Assert.True(bridge.IsAdEnabled());
    }

    [Fact]
    public void FocusLostAndGotArePassedOn()
    {
        LoadScene(RuntimePlatform.IPhonePlayer);

        string[] calls = NativeCalls(() =>
        {
            // Lost and then got, in that order, are each expected to be passed on as one call.
            LeadboltAdIOS.Instance().onFocusLost();
            LeadboltAdIOS.Instance().onFocusGot();
        });

        Assert.Equal(new[] { "_em_LeadboltAd_onFocusLost()", "_em_LeadboltAd_onFocusGot()" }, calls);
    }
}
