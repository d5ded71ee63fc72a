using BrataRen.Framework.Logger;

namespace BrataRen.Framework.Util
{
    public static class LogWriterExtensions
    {
        /// <summary>
        /// A log writer tagged with the caller's runtime type, for classes that keep no logger.
        /// </summary>
        public static LogWriter GetLogWriter(this object i_owner)
        {
            return GGLogger.GetLogWriter(i_owner.GetType());
        }
    }
}
