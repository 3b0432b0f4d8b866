/// <summary>
/// Kinds of biome, five named constants holding the default values 0 to 4.
/// </summary>
public enum BiomeType
{
	Grasslands,
	Forest,
	Desert,
	Ice,
	Underwater
}
