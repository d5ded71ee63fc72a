/*
 * Menu sort keys: by use, by type or by level.
 */
namespace BrataRen.MenuSystem
{
    public enum SortType
    {
        Use,
        Type,
        Level
    }
}
