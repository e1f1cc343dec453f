/*
 * Each LogXxx passes its subsystem switch and a tag to Log, which decides whether to write and
 * picks the engine log call by level. The settings sit on one shared instance that the static
 * properties read. WriteFile is separate: it appends or overwrites lines in files under a "log"
 * folder in the app's persistent data path and turns any I/O failure into a warning.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's log, split by subsystem. Each LogXxx writes through the engine log when its
/// subsystem is switched on and the level is at or below logLevel (Error is always written).
/// Also holds the debug switches read at start-up.
/// </summary>
public class TDDebug
{
    /// <summary>
    /// Made on first use of instance, so the field defaults below hold until code changes them on
    /// that instance.
    /// </summary>
    private static TDDebug _instance;

    public static TDDebug instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TDDebug();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Set from the downloaded setting: true skips the resource version check and works offline.
    /// </summary>
    public bool donotCheckRes_WorkOffline = false;

    /// <summary>
    /// Right-to-left text layout for the Arabic language build.
    /// </summary>
    public bool arabicSupporting = false;

    /// <summary>
    /// Messages above this level are dropped.
    /// </summary>
    public DebugLevel logLevel = DebugLevel.Info;

    public bool logUI = true;
    public bool logLoad = true;
    public bool logNet = true;
    public bool logCharge = true;
    public bool logBattle = true;
    public bool logOther = true;

    public static bool DonotCheckRes_WorkOffline
    {
        get { return instance.donotCheckRes_WorkOffline; }
    }

    public static bool ArabicSupporting
    {
        get { return instance.arabicSupporting; }
    }

    /// <summary>
    /// Several tags share one switch: Login goes with logNet, Xcode with logCharge, Skill, AI,
    /// Attack, Effect and PVP with logBattle, and the rest with logOther. Turning one switch off
    /// silences every tag that uses it.
    /// </summary>
    public static void LogUI(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logUI, "UI", msg, level); }
    public static void LogLoad(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logLoad, "Load", msg, level); }
    public static void LogNet(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logNet, "Net", msg, level); }
    public static void LogLogin(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logNet, "Login", msg, level); }
    public static void LogDebugCharge(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logCharge, "Charge", msg, level); }
    public static void LogXcode(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logCharge, "Xcode", msg, level); }
    public static void LogSkill(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logBattle, "Skill", msg, level); }
    public static void LogAI(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logBattle, "AI", msg, level); }
    public static void LogAttack(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logBattle, "Attack", msg, level); }
    public static void LogEffect(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logBattle, "Effect", msg, level); }
    public static void LogPVP(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logBattle, "PVP", msg, level); }
    public static void LogClub(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logOther, "Club", msg, level); }
    public static void LogCompetition(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logOther, "Competition", msg, level); }
    public static void LogXiaoLaba(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logOther, "XiaoLaba", msg, level); }
    public static void LogTask(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logOther, "Task", msg, level); }
    public static void LogNewGuide(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logOther, "NewGuide", msg, level); }
    public static void LogT(string msg, DebugLevel level = DebugLevel.Info) { Log(instance.logOther, "T", msg, level); }

    private static void Log(bool on, string tag, string msg, DebugLevel level)
    {
        // With a switch off, only Error gets through. With it on, any level that compares greater
        // than logLevel is dropped. For example, LogUI("x", DebugLevel.Error) is written even when
        // logUI is false.
        if (level != DebugLevel.Error && (!on || level > instance.logLevel))
        {
            return;
        }
        // The tag prefix, as in "[Net] msg", lets the engine console be filtered by subsystem.
        string text = "[" + tag + "] " + msg;
        switch (level)
        {
            case DebugLevel.Error:
                Debug.LogError(text);
                break;
            case DebugLevel.Warning:
                Debug.LogWarning(text);
                break;
            // Any level other than Error and Warning, Info included, goes to the plain engine log.
            default:
                Debug.Log(text);
                break;
        }
    }

    /// <summary>
    /// Writes content to fileName under the log folder; overwrite false appends to what is there.
    /// </summary>
    public static void WriteFile(string content, string fileName, bool overwrite)
    {
        try
        {
            string dir = LogFolder();
            // This does nothing when the folder already exists, so only the first write creates
            // it.
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, fileName);
            if (overwrite)
            {
                // A newline is added on both paths, so repeated appending calls leave one entry
                // per line.
                File.WriteAllText(path, content + "\n");
            }
            else
            {
                File.AppendAllText(path, content + "\n");
            }
        }
        catch (Exception ex)
        {
            // Failures (bad name, no permission, disk errors) are reported as a warning and not
            // thrown, so a caller that writes logs is never stopped by a write error.
            Debug.LogWarning("TDDebug.WriteFile " + fileName + " failed: " + ex.Message);
        }
    }

    private static string LogFolder()
    {
        // The persistent data path is the per-app folder that stays writable and survives restarts
        // on each platform.
        return Path.Combine(Application.persistentDataPath, "log");
    }
}
