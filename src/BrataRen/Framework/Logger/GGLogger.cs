using System;

namespace BrataRen.Framework.Logger
{
    /// <summary>
    /// Hands out log writers tagged with the owning type's name; pass false to silence a type's
    /// chatter (see LogWriter).
    /// </summary>
    public static class GGLogger
    {
        public static LogWriter GetLogWriter(Type i_type, bool i_isEnabled = true)
        {
            return new LogWriter(i_type.Name, i_isEnabled);
        }
    }
}
