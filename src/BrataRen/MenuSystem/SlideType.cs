/*
 * Three menu slide kinds: out, by position or by transform.
 */
namespace BrataRen.MenuSystem
{
    public enum SlideType
    {
        Out,
        Position,
        Transform
    }
}
