/*
 * Logger keeps a static level and a static message sink. The constructor saves both and sends
 * messages into a list, and Dispose puts them back. A message prints when its level is at or below
 * the current level, and level 0 is Critical.
 */
using System;
using System.Collections.Generic;
using quaritor.Neptune;
using Xunit;

namespace quaritor.Neptune.Tests;

/// <summary>
/// Logger's level and sink are static: each test puts back what it changes.
/// </summary>
public class LoggerTests : IDisposable
{
    private readonly int _level = Logger.Level;
    private readonly Action<string> _sink = Logger.LogMessage;
    private readonly List<string> _messages = new List<string>();

    public LoggerTests()
    {
        Logger.LogMessage = _messages.Add;
    }

    public void Dispose()
    {
        Logger.SetLogLevel(_level);
        Logger.LogMessage = _sink;
    }

    [Fact]
    public void PrintsMessagesAtOrBelowTheLevel()
    {
        Logger.SetLogLevel(LogLevel.Info);

        Logger.Error("error");
        Logger.Warning("warning");
        Logger.Info("info");
        Logger.Debug("debug");
        Logger.Spam("spam");

        Assert.Equal(new[] { "error", "warning", "info" }, _messages);
    }

    [Fact]
    public void StartsWithCriticalOnly()
    {
        // This holds only because the other tests restore the level they change.
        Assert.Equal(0, Logger.Level);

        Logger.Log("critical", LogLevel.Critical);
        Logger.Error("error");

        Assert.Equal(new[] { "critical" }, _messages);
    }

    [Fact]
    public void LogErrorAndLogExceptionLogAtErrorLevel()
    {
        var exception = new InvalidOperationException("broken");

        // Dropped, since the level is still Critical here.
        Logger.LogError("dropped");
        Logger.SetLogLevel(LogLevel.Error);
        Logger.LogError("failed");
        Logger.LogException(exception);

        // LogError adds an "ERROR: " prefix. LogException writes exception.ToString() unchanged.
        Assert.Equal(new[] { "ERROR: failed", exception.ToString() }, _messages);
    }
}

public class JsonifyTests
{
    [Fact]
    public void WritesCompactOrIndentedJson()
    {
        var obj = new { Id = "a1", Count = 2 };

        Assert.Equal("{\"Id\":\"a1\",\"Count\":2}", obj.Jsonify());
        // Newlines are normalised so the expected text holds whether indented output uses \r\n or
        // \n.
        Assert.Equal("{\n  \"Id\": \"a1\",\n  \"Count\": 2\n}", obj.Jsonify(true).Replace("\r\n", "\n"));
    }
}
