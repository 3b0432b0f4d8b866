/// <summary>
/// Shapes a land brush can take, four constants numbered 0 to 3.
/// </summary>
public enum LandBrushShapes
{
	Sphere,
	Pool,
	Pillar,
	VerticalShaft
}
