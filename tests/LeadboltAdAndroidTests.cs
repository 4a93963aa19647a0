/*
 * Each test loads a scene on Android, then runs only the step under test inside NativeCalls and
 * compares the lines printed with what the native class prints per call. For example, Init prints
 * a(...) and LoadAd prints b(1, true). Loading happens outside NativeCalls unless the start itself
 * is being tested, so the start's own Init is not counted. The native class keeps its enabled flag
 * in a static instance, so the flag outlives each test.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The Android jobs, from the agent's start through the helper and the engine's Java bridge to the
/// native class's stand-in.
/// </summary>
public class LeadboltAdAndroidTests : SceneTest
{
    [Fact]
    public void StartTrimsIdsWritesThemBackAndSendsInitInOrder()
    {
        LeadboltAdAgent agent = null;
        string[] calls = NativeCalls(() => agent = LoadScene(RuntimePlatform.Android, a =>
        {
            // Padded ids test the trimming: " 1 " and " 8" should become "1" and "8", and "4\t"
            // should lose its tab.
            a.sectionIdBannerAndroid = " 1 ";
            // A null id should be sent as an empty string and written back to the field as one.
            a.sectionIdInterstitialAndroid = null;
            a.sectionIdOverlayAndroid = "3";
            a.sectionIdAppWallAndroid = "4\t";
            a.sectionIdInAppAlertAndroid = "5";
            a.sectionIdRichMediaAndroid = "6";
            a.sectionIdFloatingAndroid = "7";
            a.sectionIdReengagementAndroid = " 8";
        }));

        // The ids go out in one call, in field order from Banner to Reengagement. The native class
        // quotes strings, so an empty id shows as two quote marks.
        Assert.Equal(new[] { "a(\"1\", \"\", \"3\", \"4\", \"5\", \"6\", \"7\", \"8\")" }, calls);
        Assert.Equal("1", agent.sectionIdBannerAndroid);
        Assert.Equal("", agent.sectionIdInterstitialAndroid);
        Assert.Equal("4", agent.sectionIdAppWallAndroid);
        Assert.Equal("8", agent.sectionIdReengagementAndroid);
    }

    [Fact]
    public void StartSendsNoInitWhenAllIdsAreBlank()
    {
        string[] calls = NativeCalls(() => LoadScene(RuntimePlatform.Android, a =>
        {
            a.sectionIdBannerAndroid = "  ";
            a.sectionIdOverlayAndroid = "";
            a.sectionIdReengagementAndroid = "\t";
        }));

        Assert.Empty(calls);
    }

    [Fact]
    public void StartSendsNoInitWhenTheAgentIsRenamedOrInactive()
    {
        // Dispose leaves earlier tests' agents inactive. The engine's Find skips objects that are
        // inactive or named differently, so neither agent here is found as LeadboltAdAgent. The
        // first agent's Awake also never runs.
        string[] calls = NativeCalls(() =>
        {
            LoadScene(RuntimePlatform.Android, a => a.sectionIdBannerAndroid = "1", active: false);
            LoadScene(RuntimePlatform.Android, a => a.sectionIdBannerAndroid = "1", name: "AdAgent");
        });

        Assert.Empty(calls);
    }

    [Fact]
    public void InitSendsNullIdsAsEmpty()
    {
        LoadScene(RuntimePlatform.Android);

        string[] calls = NativeCalls(() => LeadboltAdAndroid.Instance().Init(null, "2", null, null, null, null, null, null));

        Assert.Equal(new[] { "a(\"\", \"2\", \"\", \"\", \"\", \"\", \"\", \"\")" }, calls);
    }

    [Fact]
    public void LoadAdSendsTheTypeNumberAndHide()
    {
        LoadScene(RuntimePlatform.Android);

        // The native class lowercases non-string arguments, so hide true prints as true.
        // Interstitial is expected to arrive as 1.
        string[] calls = NativeCalls(() => LeadboltAdAndroid.Instance().LoadAd(LeadboltAdType.Interstitial, true));

        Assert.Equal(new[] { "b(1, true)" }, calls);
    }

    [Fact]
    public void ShowAdSendsTheTypeNumber()
    {
        LoadScene(RuntimePlatform.Android);

        string[] calls = NativeCalls(() => LeadboltAdAndroid.Instance().ShowAd(LeadboltAdType.AppWall));

        Assert.Equal(new[] { "d(3)" }, calls);
    }

    [Fact]
    public void DestroyAdSendsTheTypeNumber()
    {
        LoadScene(RuntimePlatform.Android);

        string[] calls = NativeCalls(() => LeadboltAdAndroid.Instance().DestroyAd(LeadboltAdType.Floating));

        Assert.Equal(new[] { "c(6)" }, calls);
    }

    [Fact]
    public void DisableAdDestroysTheSevenTypesInOrderThenDisables()
    {
        LoadScene(RuntimePlatform.Android);

        string[] calls = NativeCalls(() => LeadboltAdAndroid.Instance().DisableAd());

        // All seven destroy calls, for types 0 to 6, must come before the single call to e.
        Assert.Equal(new[] { "c(0)", "c(1)", "c(2)", "c(3)", "c(4)", "c(5)", "c(6)", "e()" }, calls);
    }

    [Fact]
    public void EnableAdSendsEnable()
    {
        LoadScene(RuntimePlatform.Android);

        string[] calls = NativeCalls(() => LeadboltAdAndroid.Instance().EnableAd());

        Assert.Equal(new[] { "f()" }, calls);
    }

    [Fact]
    public void IsAdEnabledAnswersTheNativeState()
    {
        LoadScene(RuntimePlatform.Android);
        LeadboltAdAndroid bridge = LeadboltAdAndroid.Instance();

        // The test disables first and then enables, so each assertion follows a call that sets the
        // flag. The outcome therefore does not depend on what earlier tests left in the static
        // native state.
        bridge.DisableAd();
        Assert.False(bridge.IsAdEnabled());
        bridge.EnableAd();
        Assert.True(bridge.IsAdEnabled());
    }

    [Fact]
    public void LoadReengagementSendsItsCall()
    {
        LoadScene(RuntimePlatform.Android);

        string[] calls = NativeCalls(() => LeadboltAdAndroid.Instance().LoadReengagement());

        Assert.Equal(new[] { "j()" }, calls);
    }
}
