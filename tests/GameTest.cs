using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The singletons, PlayerPrefs and the engine's scene are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the example does, with empty PlayerPrefs and the log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter m_log = new StringWriter();
    readonly TextWriter m_console = Console.Out;

    protected GameTest()
    {
        EngineHost.Shutdown();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Console.SetOut(m_log);
        Scene.Build();
    }

    public void Dispose()
    {
        Console.SetOut(m_console);
        EngineHost.Shutdown();
    }

    protected string Log { get { return m_log.ToString(); } }

    /// <summary>
    /// Runs the host's commands and gives back what they printed.
    /// </summary>
    protected string Run(params string[] commands)
    {
        int start = m_log.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
        return m_log.ToString().Substring(start);
    }

    /// <summary>
    /// Quits as the host does and starts again in the same folder.
    /// </summary>
    protected void Restart()
    {
        PlayerPrefs.Save();
        EngineHost.Shutdown();
        Scene.Build();
    }

    protected static T Live<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    protected static T Field<T>(object target, string name)
    {
        return (T)EngineHost.SerializedFields(target.GetType()).First(f => f.Name == name).GetValue(target);
    }

    protected static string Animation(object target, string name)
    {
        return Field<UI.UIAnimator>(target, name).ToString();
    }
}
