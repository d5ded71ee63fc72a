/// <summary>
/// Four side directions: Top, Right, Left and Bottom; Top is the zero default.
/// </summary>
public enum PositionDirection
{
    Top,
    Right,
    Left,
    Bottom,
}
