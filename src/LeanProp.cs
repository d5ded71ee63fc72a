/// <summary>
/// Ten property selectors: world and local position, per-axis values, scale and color.
/// </summary>
public enum LeanProp{
	position, localPosition, x, y, z, localX, localY, localZ, scale, color
};
