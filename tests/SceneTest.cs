using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

// The bridges are singletons and the engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene holding the agent as the engine does, and reads what the native stand-ins printed.
/// Each test starts afresh: the iOS bridge is dropped before it, the scene unloaded after it.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly List<GameObject> _scene = new List<GameObject>();

    [DllImport("libc")]
    private static extern int dup(int fd);

    [DllImport("libc")]
    private static extern int dup2(int fd, int toFd);

    [DllImport("libc")]
    private static extern int close(int fd);

    protected SceneTest()
    {
        typeof(LeadboltAdIOS).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public void Dispose()
    {
        _scene.ForEach(agentObject => agentObject.SetActive(false));
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    /// <summary>
    /// Adds an agent to an inactive object, sets its ids, then sets the object active (or leaves it
    /// inactive), as loading a scene does.
    /// </summary>
    protected LeadboltAdAgent LoadScene(RuntimePlatform platform, Action<LeadboltAdAgent> setIds = null, string name = "LeadboltAdAgent", bool active = true)
    {
        Application.platform = platform;
        GameObject agentObject = new GameObject(name);
        _scene.Add(agentObject);
        agentObject.SetActive(false);
        LeadboltAdAgent agent = agentObject.AddComponent<LeadboltAdAgent>();
        setIds?.Invoke(agent);
        agentObject.SetActive(active);
        return agent;
    }

    /// <summary>
    /// The lines the native stand-ins print while the action runs: the Java one through Console,
    /// the C one on file descriptor 1.
    /// </summary>
    protected static string[] NativeCalls(Action action)
    {
        string path = Path.GetTempFileName();
        StringWriter managed = new StringWriter();
        TextWriter console = Console.Out;
        int stdout = dup(1);
        using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Write))
        {
            dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
            Console.SetOut(managed);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
                dup2(stdout, 1);
                close(stdout);
            }
        }
        string printed = managed + File.ReadAllText(path);
        File.Delete(path);
        return printed.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }
}
