/*
 * Four directions a menu slide can move toward.
 */
namespace BrataRen.MenuSystem
{
    public enum SlideTarget
    {
        Left,
        Right,
        Up,
        Down
    }
}
