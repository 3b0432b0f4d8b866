/// <summary>
/// Four terrain categories: lowlands, highlands, mountains and underwater.
/// </summary>
public enum TerrainType
{
	Lowlands,
	Highlands,
	Mountains,
	Underwater
}
