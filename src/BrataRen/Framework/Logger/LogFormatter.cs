using System;

namespace BrataRen.Framework.Logger
{
    /// <summary>
    /// One log record: level, tag (the writer's owner), message and the local time it was made.
    /// </summary>
    public class LogFormatter
    {
        public readonly LogLevel level;
        public readonly string tag;
        public readonly string message;
        public readonly DateTime time;

        public LogFormatter(LogLevel i_level, string i_tag, string i_message)
        {
            level = i_level;
            tag = i_tag;
            message = i_message;
            time = DateTime.Now;
        }

        public override string ToString()
        {
            return string.Format("{0:HH:mm:ss.fff} [{1}] [{2}] {3}", time, level, tag, message);
        }
    }
}
