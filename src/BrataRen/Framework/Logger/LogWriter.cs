namespace BrataRen.Framework.Logger
{
    /// <summary>
    /// Writes records tagged with its owner's name to the Unity console, one method per LogLevel.
    /// A disabled writer drops Verbose, Debug, Info and Custom records; Warning, Critical and Fatal
    /// are always written.
    /// </summary>
    public class LogWriter
    {
        private readonly string tag;
        private readonly bool isEnabled;

        public LogWriter(string i_tag, bool i_isEnabled)
        {
            tag = i_tag;
            isEnabled = i_isEnabled;
        }

        public void Verbose(string i_message) { Write(LogLevel.Verbose, i_message); }
        public void Debug(string i_message) { Write(LogLevel.Debug, i_message); }
        public void Info(string i_message) { Write(LogLevel.Info, i_message); }
        public void Warning(string i_message) { Write(LogLevel.Warning, i_message); }
        public void Critical(string i_message) { Write(LogLevel.Critical, i_message); }
        public void Fatal(string i_message) { Write(LogLevel.Fatal, i_message); }
        public void Custom(string i_message) { Write(LogLevel.Custom, i_message); }

        private void Write(LogLevel i_level, string i_message)
        {
            bool isError = i_level == LogLevel.Critical || i_level == LogLevel.Fatal;
            if (!isEnabled && !isError && i_level != LogLevel.Warning)
            {
                return;
            }

            string line = new LogFormatter(i_level, tag, i_message).ToString();
            if (isError)
            {
                UnityEngine.Debug.LogError(line);
            }
            else if (i_level == LogLevel.Warning)
            {
                UnityEngine.Debug.LogWarning(line);
            }
            else
            {
                UnityEngine.Debug.Log(line);
            }
        }
    }
}
