/*
 * Menu transition flags; the values are distinct powers of two, so they combine bitwise, and Fade
 * | Slide gives 3.
 */
using System;

namespace BrataRen.MenuSystem
{
    [Flags]
    public enum TransitionType
    {
        Fade = 1,
        Slide = 2,
        Scale = 4
    }
}
