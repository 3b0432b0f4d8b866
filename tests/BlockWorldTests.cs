/*
 * Checks the block world through its public calls: brushes writing block ids into a fresh chunk,
 * random brush choices for each biome and terrain, bounds on SetBrick, the capsule push-out done
 * when the engine steps a Map's chunks, block type lookups and tree planting. Tests that create
 * GameObjects call Host.Start first, while the chunk and brush tests work on plain objects and
 * skip it. Tests that draw random values set Random.seed first, so the same draws come on every
 * run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The block world's public calls, from their callers.
public class BlockWorldTests
{
	/// <summary>
	/// Each row gives a shape and size, one cell expected set besides the centre, and one cell
	/// expected still empty. For example, a Sphere of size 3 at (8,8,8) reaches (8,10,8) but not
	/// (8,11,8), a Pool reaches down to y 6 but not up to y 9, a Pillar reaches up to y 11 but not
	/// sideways to x 9, and a VerticalShaft of size 4 reaches y 9 but not y 10.
	/// </summary>
	[Theory]
	[InlineData(LandBrushShapes.Sphere, 3, 8, 10, 8, 8, 11, 8)]
	[InlineData(LandBrushShapes.Pool, 3, 8, 6, 8, 8, 9, 8)]
	[InlineData(LandBrushShapes.Pillar, 3, 8, 11, 8, 9, 8, 8)]
	[InlineData(LandBrushShapes.VerticalShaft, 4, 8, 9, 8, 8, 10, 8)]
	public void ABrushSetsTheBlocksOfItsShape(LandBrushShapes shape, float size, int x, int y, int z, int outX, int outY, int outZ)
	{
		var chunk = new Chunk(0, 0, 16, 16);
		// The initializer overrides whatever the constructor drew, so only the listed shape, size,
		// block 3 and centre decide the outcome.
		var brush = new LandBrush(0, 0, 16, TerrainType.Lowlands, BiomeType.Grasslands) { shape = shape, size = size, block = 3, pos = new Vector3(8, 8, 8) };
		brush.ApplyBrush(chunk);
		Assert.Equal(3, chunk.blocks[8, 8, 8]);
		Assert.Equal(3, chunk.blocks[x, y, z]);
		// A fresh chunk holds 0 in every cell (the count check further down relies on this), so 0
		// here means the brush stopped short of that cell.
		Assert.Equal(0, chunk.blocks[outX, outY, outZ]);
	}

	[Fact]
	public void BiomesAndTerrainShapeTheBrushes()
	{
		// The fixed seed makes the 300 random brushes repeat on every run, so the ranges below are
		// always checked against the same draws.
		Random.seed = 3;
		for (int i = 0; i < 300; i++)
		{
			var ice = new LandBrush(0, 0, 16, TerrainType.Lowlands, BiomeType.Ice);
			Assert.Contains(ice.block, new byte[] { 0, 4 });
			// The top of the allowed height is the terrain height plus 1, or plus 3 for a
			// VerticalShaft, so shafts may start higher than the other shapes.
			Assert.InRange(ice.pos.y, 1, Chunk.GetHeightOf(TerrainType.Lowlands) + (ice.shape == LandBrushShapes.VerticalShaft ? 3 : 1));
			Assert.InRange(ice.pos.x, 0, 16);
			var forest = new LandBrush(0, 0, 16, TerrainType.Mountains, BiomeType.Forest);
			// On forested mountains, any brush of size 5 or more must be a Pillar of block 2;
			// smaller ones are not constrained here.
			if (forest.size >= 5) Assert.True(forest.shape == LandBrushShapes.Pillar && forest.block == 2);
			if (forest.shape == LandBrushShapes.VerticalShaft) Assert.True(forest.pos.y >= 3);
		}
		// Terrain heights must rise in order from Lowlands through Highlands to Mountains.
		Assert.True(Chunk.GetHeightOf(TerrainType.Lowlands) < Chunk.GetHeightOf(TerrainType.Highlands));
		Assert.True(Chunk.GetHeightOf(TerrainType.Highlands) < Chunk.GetHeightOf(TerrainType.Mountains));
	}

	[Fact]
	public void SetBrickIgnoresBlocksOutsideTheChunk()
	{
		var chunk = new Chunk(16, 32, 16, 8);
		// Going by the cases, the chunk spans x 16..31, y 0..7 and z 32..47. Only (16,0,32) lies
		// inside, and it maps to local [0,0,0]. The other five points each sit one step past an
		// edge: x 15 and 32, y 8 and -1, and z 48.
		foreach (int[] p in new[] { new[] { 16, 0, 32 }, new[] { 15, 0, 32 }, new[] { 32, 0, 32 }, new[] { 16, 8, 32 }, new[] { 16, -1, 32 }, new[] { 16, 0, 48 } })
			chunk.SetBrick(p[0], p[1], p[2], 5);
		Assert.Equal(5, chunk.blocks[0, 0, 0]);
		// Exactly one non-empty cell shows that out-of-range writes were dropped rather than
		// written into another cell.
		Assert.Equal(1, chunk.blocks.Cast<byte>().Count(b => b != 0));
	}

	/// <summary>
	/// Places a character collider at that spot, bound to the map; the map is null where only the
	/// contact math is tested.
	/// </summary>
	static CharacterCollider Collider(Map map, Vector3 at)
	{
		var character = new GameObject("Character").AddComponent<CharacterCollider>();
		character.transform.position = at;
		character.map = map;
		return character;
	}

	[Fact]
	public void ACapsuleInAChunksBlocksIsPushedOutAndTold()
	{
		Host.Start();
		Map map = new GameObject("Map").AddComponent<Map>();
		var chunk = new Chunk(0, 0, 16, 16);
		// Block 1 goes at (8,7,8). A capsule centred at y 7.3 overlaps it, and after one engine
		// step it is expected at y 7.5 and grounded.
		chunk.SetBrick(8, 7, 8, 1);
		map.chunks.Add(chunk);
		CharacterCollider inside = Collider(map, new Vector3(8, 7.3f, 8));
		// One character sits at x 40, past the 16-wide chunk; the other sits over an empty cell.
		// Neither may be moved or grounded.
		CharacterCollider outside = Collider(map, new Vector3(40, 7.3f, 8));
		CharacterCollider inAir = Collider(map, new Vector3(3, 7.3f, 3));
		Engine.Step(1 / 30f);
		Assert.Equal(7.5f, inside.transform.position.y, 3);
		Assert.True(inside.grounded);
		foreach (CharacterCollider free in new[] { outside, inAir })
		{
			Assert.Equal(7.3f, free.transform.position.y, 3);
			Assert.False(free.grounded);
		}
	}

	[Fact]
	public void ABlockPushesTheNearerSphereOutToItsRadius()
	{
		Host.Start();
		CharacterCollider character = Collider(null, Vector3.zero);
		// With the block at the origin and the sphere 0.2 above it, the push is 0.3 straight up,
		// leaving the sphere 0.5 from the block; at 1.01 above there is no contact at all.
		Contact? contact = BlockCharacterCollision.GetContactBlockCharacter(Vector3.zero, new Vector3(0, 0.2f, 0), character);
		Assert.Equal(0.3f, contact.Value.delta.y, 4);
		Assert.Equal(0, contact.Value.delta.x, 4);
		Assert.Null(BlockCharacterCollision.GetContactBlockCharacter(Vector3.zero, new Vector3(0, 1.01f, 0), character));
	}

	[Fact]
	public void BlockTypesByNameAndByOneBasedId()
	{
		Host.Start();
		// With the types added in this order, ids start at 1, so stone is 1 and dirt is 2. An
		// unknown name such as lava falls back to the first type.
		BlockList list = new GameObject("Blocks").AddComponent<BlockList>();
		foreach (string name in new[] { "stone", "dirt", "grass", "snow", "sand", "wood", "water" })
			list.blocks.Add(new BlockType { name = name });
		Assert.Equal("dirt", list.GetBlock("dirt").name);
		Assert.Equal("stone", list.GetBlock("lava").name);
		Assert.Equal(2, list.GetBlockByte("dirt"));
		Assert.Equal(1, list.GetBlockByte("lava"));
		Assert.Equal("dirt", list.GetBlock((byte)2).name);
		Assert.Equal("water", list.GetBlockWater().name);
	}

	[Fact]
	public void ABlockTypesTextureCoordinates()
	{
		Vector2 uv = new BlockType { textureRight = 2, textureDown = 3 }.UVCoord();
		Assert.Equal(0.125f, uv.x, 5);
		Assert.Equal(0.625f, uv.y, 5);
	}

	[Fact]
	public void TreesAreSometimesPlantedAtThePointGiven()
	{
		Host.Start();
		var tree = new GameObject("Tree");
		// Registering the object as a prefab lets TreeGen's clones, named "Tree(Clone)", be
		// counted among the engine's objects.
		Engine.Prefab(tree);
		TreeGen gen = new GameObject("TreeGen").AddComponent<TreeGen>();
		gen.tree1 = tree;
		Random.seed = 2;
		// At seed 2, 400 calls must plant between 1 and 20 trees, each exactly at the point given,
		// so planting is a random chance rather than one tree per call.
		for (int i = 0; i < 400; i++) gen.GenerateTree(1, 2, 3);
		GameObject[] trees = Engine.Objects.Where(g => g.name == "Tree(Clone)").ToArray();
		Assert.InRange(trees.Length, 1, 20);
		Assert.All(trees, t => Assert.Equal(new Vector3(1, 2, 3), t.transform.position));
	}
}
