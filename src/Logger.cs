/*
 * Sends messages to one global, replaceable sink and filters them on a single static threshold. A
 * message is written only when its numeric level is at or below the current level. The level
 * starts at Critical, so only critical messages appear until SetLogLevel raises it. An extension
 * method also serializes any object to JSON.
 */
using System;
using Newtonsoft.Json;

namespace quaritor.Neptune;

public class Logger
{
    private static int _level = (int)LogLevel.Critical;
    public static int Level => _level;
    
    /// <summary>
    /// Assigning another delegate redirects all output, because Log calls this sink after the level
    /// check.
    /// </summary>
    public static Action<string> LogMessage = s =>
    {
        Console.WriteLine(s);
    };
    
    public static Action<string> LogError = s =>
    {
        // Adds a prefix and logs at Error level, so it is filtered like any other error message.
        Log("ERROR: "+s, LogLevel.Error);
    };
    public static Action<Exception> LogException = ex =>
    {
        Log(ex.ToString(), LogLevel.Error);
    };
    
    public static void SetLogLevel(int level) => _level = level;
    public static void SetLogLevel(LogLevel level) => _level = (int)level;
    public static void Log(string message, int level = (int)LogLevel.Debug) {
        // Example: with the level at Warning (2), Info (3) is dropped and Error (1) passes.
        if(level > Level) return;
        LogMessage(message);
    }

    public static void Log(string message, LogLevel level = LogLevel.Info)
    {
        Log(message, (int)level);
    }
    public static void Error(string message) => Log(message, LogLevel.Error);
    public static void Warning(string message) => Log(message, LogLevel.Warning);
    public static void Info(string message) => Log(message, LogLevel.Info);
    public static void Debug(string message) => Log(message, LogLevel.Debug);
    public static void Spam(string message) => Log(message, LogLevel.Spam);
}

public static class LoggerExtensions
{
    public static string Jsonify(this object obj, bool indented = false) => JsonConvert.SerializeObject(obj, indented ? Formatting.Indented : Formatting.None);
}
