/*
 * Internal two-value choice between a sandbox and a production environment.
 */
namespace BrataRen.Framework.GGAnalytics.SDK
{
    internal enum Environment
    {
        Sandbox,
        Production
    }
}
