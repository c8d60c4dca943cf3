/*
 * Ranks log severities; a lower number means a more severe message.
 */
namespace quaritor.Neptune
{
    public enum LogLevel
    {
        Critical = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Debug = 4,
        Spam = 5
    }
}
