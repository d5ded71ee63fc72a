/*
 * Log output plug-in with one Write method that takes a LogFormatter.
 */
namespace BrataRen.Framework.Logger.Plugin
{
    public interface IPlugin
    {
        void Write(LogFormatter i_logFormatter);
    }
}
