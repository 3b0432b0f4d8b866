using UnityEngine;

/// <summary>
/// A square column of blocks: a byte per block, 0 empty, else BlockList's 1-based id.
/// </summary>
public class Chunk {
	// corner in world block units
	public int x, z;
	public int size, height;
	public byte[,,] blocks;

	public Chunk(int x, int z, int size, int height) {
		this.x = x;
		this.z = z;
		this.size = size;
		this.height = height;
		blocks = new byte[size, height, size];
	}
	public static float GetHeightOf(TerrainType terrainType) {
		switch (terrainType) {
		case TerrainType.Lowlands:
			return 8;
		case TerrainType.Highlands:
			return 16;
		case TerrainType.Mountains:
			return 32;
		default:
			return 12;
		}
	}
	// World block coordinates; a block outside the chunk is ignored.
	public void SetBrick(int x, int y, int z, byte block) {
		x -= this.x;
		z -= this.z;
		if (x < 0 || x >= size || y < 0 || y >= height || z < 0 || z >= size) return;
		blocks[x, y, z] = block;
	}
}
