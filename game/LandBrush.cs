/*
 * Makes random terrain edits for a chunk: the constructor rolls a position inside the chunk's
 * horizontal square and under the terrain height, a size, a shape and a block value, then
 * ApplyBrush writes that block through Chunk.SetBrick into cells of the matching shape.
 */
using UnityEngine;

public class LandBrush {
	public Vector3 pos;
	public float size;
	public byte block;
	public LandBrushShapes shape = LandBrushShapes.Pool;

	public LandBrush(float x, float z, float chunkSize, TerrainType terrainType, BiomeType biomeType){
		float height = Chunk.GetHeightOf(terrainType);
		block = 0;
				
		pos = new Vector3(
				x+ Random.value*chunkSize,//x
			Random.value*height+1,//y
			z+Random.value*chunkSize);//z
		// Size falls in [1, 5); a forest pillar doubles it to [2, 10).
		size = Random.value*4+1;
		shape = (LandBrushShapes)Mathf.FloorToInt(4*Random.value);
			// Rolls 0 to 6: rolls 1 to 3 pick that block, 4 forces a pillar of block 1, and 0, 5
			// and 6 keep block 0.
			switch (Mathf.FloorToInt(Random.value * 7)){
			default:
				block = 0;
				break;
			case 1:
				block = 1;
				break;
			case 2:
				block = 2;
				break;
			case 3:
				block = 3;
				break;
			case 4:
				shape = LandBrushShapes.Pillar;
				block = 1;
				break;
			}
		
		switch (biomeType){
		case BiomeType.Ice:
			//icy brushes!
			if (block > 0){
				block = 4;
			}
			break;
		case BiomeType.Forest:
			if (Random.value>0.5f){
				shape = LandBrushShapes.Pillar;
				size*=2f;
				block = 2;
			}
			
			break;
		}
		if (shape == LandBrushShapes.VerticalShaft){
			pos.y+=2;
		}
	}
	public void ApplyBrush(Chunk chunk){
		switch (shape){
		case LandBrushShapes.Sphere:
			DrawSphere(chunk);
			break;
		case LandBrushShapes.Pillar:
			DrawPillar(chunk);
			break;
		case LandBrushShapes.Pool:
			DrawPool(chunk);
			break;
		case LandBrushShapes.VerticalShaft:
			DrawVerticalShaft(chunk);
			break;
		}
	}
	public void DrawPillar(Chunk chunk){
		float xMin = pos.x;
		float xMax = pos.x;
		float yMin = pos.y-size;
		float yMax = pos.y+size;
		float zMin = pos.z;
		float zMax = pos.z;
		// Min and max match on x and z, so this writes one column of cells from pos.y-size to
		// pos.y+size.
		for (float x = xMin; x<=xMax;x++){
			for (float y = yMin; y<=yMax;y++){
				for (float z = zMin; z<=zMax;z++){
					chunk.SetBrick(Mathf.FloorToInt(x), Mathf.FloorToInt(y), Mathf.FloorToInt(z), block);
				}
			}
		}
	}
	public void DrawPool(Chunk chunk){
		float xMin = pos.x-size;
		float xMax = pos.x+size;
		float yMin = pos.y-size;
		float yMax = pos.y;
		float zMin = pos.z-size;
		float zMax = pos.z+size;
		// Samples step by one from pos-size, and only samples strictly nearer than size to pos are
		// written, with y capped at pos.y so only the lower half of the ball is filled.
		for (float x = xMin; x<=xMax;x++){
			for (float y = yMin; y<=yMax;y++){
				for (float z = zMin; z<=zMax;z++){
					
					Vector3 sampleBlockPos = new Vector3(x, y, z);
					sampleBlockPos -= pos;
					if (sampleBlockPos.magnitude >= size){
						continue;
					}
					chunk.SetBrick(Mathf.FloorToInt(x), Mathf.FloorToInt(y), Mathf.FloorToInt(z), block);
				}
			}
		}
	}
	public void DrawSphere(Chunk chunk){
		float xMin = pos.x-size;
		float xMax = pos.x+size;
		float yMin = pos.y-size;
		float yMax = pos.y+size;
		float zMin = pos.z-size;
		float zMax = pos.z+size;
		for (float x = xMin; x<=xMax;x++){
			for (float y = yMin; y<=yMax;y++){
				for (float z = zMin; z<=zMax;z++){
					Vector3 sampleBlockPos = new Vector3(x, y, z);
					sampleBlockPos -= pos;
					if (sampleBlockPos.magnitude >= size){
						continue;
					}
					chunk.SetBrick(Mathf.FloorToInt(x), Mathf.FloorToInt(y), Mathf.FloorToInt(z), block);
				}
			}
		}
	}
	public void DrawVerticalShaft(Chunk chunk){
		float xMin = pos.x-size/2;
		float xMax = pos.x+size/2;
		float yMin = pos.y-size;
		float yMax = pos.y+size;
		float zMin = pos.z-size/2;
		float zMax = pos.z+size/2;
		for (float x = xMin; x<=xMax;x++){
			for (float y = yMin; y<=yMax;y++){
				for (float z = zMin; z<=zMax;z++){
					
					Vector3 sampleBlockPos = new Vector3(x, y, z);
					sampleBlockPos -= pos;
					// The ball's radius is size-2, clipped sideways to ±size/2; with size 2 or
					// less no sample passes, and size 5 gives radius 3 clipped to ±2.5.
					if (sampleBlockPos.magnitude >= size-2){
						continue;
					}
					chunk.SetBrick(Mathf.FloorToInt(x), Mathf.FloorToInt(y), Mathf.FloorToInt(z), block);
				}
			}
		}
	}
	
}
