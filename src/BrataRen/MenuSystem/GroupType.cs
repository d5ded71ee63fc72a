/*
 * Two menu grouping modes: a single item or a group.
 */
namespace BrataRen.MenuSystem
{
    public enum GroupType
    {
        One,
        Group
    }
}
