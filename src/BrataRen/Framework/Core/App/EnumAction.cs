/*
 * Two actions, INSTALL and UPDATE; INSTALL is the zero default.
 */
namespace BrataRen.Framework.Core.App
{
    public enum EnumAction
    {
        INSTALL,
        UPDATE,
    }
}
