using UnityEngine;
using System.Collections.Generic;

public class Map : MonoBehaviour {
	public List<Chunk> chunks = new List<Chunk>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// The block at world block coordinates: 0, empty, where no chunk holds one.
	public byte GetBlock(int x, int y, int z) {
		foreach (Chunk chunk in chunks) {
			if (x >= chunk.x && x < chunk.x + chunk.size && z >= chunk.z && z < chunk.z + chunk.size)
				return y >= 0 && y < chunk.height ? chunk.blocks[x - chunk.x, y, z - chunk.z] : (byte)0;
		}
		return 0;
	}
}
