using System;
using UnityEngine;

/// <summary>
/// Does the host's part off the device: sets the platform, loads a scene holding the agent with the
/// section ids given, then makes the calls a game makes on that platform's bridge, printing each.
/// Usage: PLATFORM [Banner Interstitial Overlay AppWall InAppAlert RichMedia Floating Reengagement]
/// </summary>
public static class Program
{
    private static readonly string[] _adTypes = { "Banner", "Interstitial", "Overlay", "AppWall", "InAppAlert", "RichMedia", "Floating", "Reengagement" };

    public static void Main(string[] args)
    {
        // Any other platform name leaves the platform at this machine's, where calls are skipped.
        RuntimePlatform platform;
        if (args.Length > 0 && Enum.TryParse(args[0], out platform))
        {
            Application.platform = platform;
        }
        bool iOS = Application.platform == RuntimePlatform.IPhonePlayer;
        string suffix = iOS ? "IOS" : "Android";

        GameObject agentObject = new GameObject("LeadboltAdAgent");
        agentObject.SetActive(false);
        LeadboltAdAgent agent = agentObject.AddComponent<LeadboltAdAgent>();
        for (int i = 0; i < _adTypes.Length && i + 1 < args.Length; i++)
        {
            typeof(LeadboltAdAgent).GetField("sectionId" + _adTypes[i] + suffix).SetValue(agent, args[i + 1]);
        }
        Console.WriteLine("Loading the scene on " + Application.platform);
        agentObject.SetActive(true);
        foreach (string adType in _adTypes)
        {
            Console.WriteLine("sectionId" + adType + suffix + " = \"" + typeof(LeadboltAdAgent).GetField("sectionId" + adType + suffix).GetValue(agent) + "\"");
        }

        dynamic bridge = iOS ? LeadboltAdIOS.Instance() : LeadboltAdAndroid.Instance();
        Print("LoadAd(Banner, false)", () => bridge.LoadAd(LeadboltAdType.Banner, false));
        Print("LoadAd(Interstitial, true)", () => bridge.LoadAd(LeadboltAdType.Interstitial, true));
        Print("ShowAd(Interstitial)", () => bridge.ShowAd(LeadboltAdType.Interstitial));
        Print("DestroyAd(Banner)", () => bridge.DestroyAd(LeadboltAdType.Banner));
        Print("IsAdEnabled()", () => Console.WriteLine("-> " + bridge.IsAdEnabled()));
        Print("DisableAd()", () => bridge.DisableAd());
        Print("IsAdEnabled()", () => Console.WriteLine("-> " + bridge.IsAdEnabled()));
        Print("EnableAd()", () => bridge.EnableAd());
        Print("IsAdEnabled()", () => Console.WriteLine("-> " + bridge.IsAdEnabled()));
        if (iOS)
        {
            Print("onFocusLost()", () => bridge.onFocusLost());
            Print("onFocusGot()", () => bridge.onFocusGot());
        }
        else
        {
            Print("LoadReengagement()", () => bridge.LoadReengagement());
        }
    }

    private static void Print(string call, Action action)
    {
        Console.WriteLine(call);
        action();
    }
}
