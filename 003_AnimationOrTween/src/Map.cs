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

	// Whether one of the chunks covers that block column.
	public bool ChunkExists(int x, int z) {
		foreach (Chunk chunk in chunks) {
			if (x >= chunk.x && x < chunk.x + chunk.size && z >= chunk.z && z < chunk.z + chunk.size) return true;
		}
		return false;
	}
}
