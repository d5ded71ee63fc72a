/*
 * Seven log levels: Verbose through Fatal in rising order, then Custom.
 */
namespace BrataRen.Framework.Logger
{
    public enum LogLevel
    {
        Verbose,
        Debug,
        Info,
        Warning,
        Critical,
        Fatal,
        Custom
    }
}
