using UnityEngine;
using System.Collections.Generic;

public class BlockList : MonoBehaviour {
	public List<BlockType> blocks = new List<BlockType>();
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//get block by name
	public BlockType GetBlock (string name) {
		for(int i = 0;i<blocks.Count;i++){
			if(blocks[i].name == name){
				return blocks[i];
			}
		}
		// Unknown names fall back to the first entry; an empty list throws.
		return blocks[0];
	}
	public BlockType GetBlockWater (){
		return blocks[6];
	}
	/// <summary>
	/// Byte ids are 1-based, so 0 indexes -1 and throws.
	/// </summary>
	public BlockType GetBlock(byte num){
		return blocks[num-1];
	}
	public byte GetBlockByte(string name){
		for(int i = 0;i<blocks.Count;i++){
			if(blocks[i].name == name){
				return (byte)(i+1);
			}
		}
		return 1;
	}
}

[System.Serializable]
public class BlockType {
	public string name = "?";
	public int textureRight = 0;
	public int textureDown =0;
	public bool transparent = false;
	public bool separateCollisionMesh = false;
	public Vector2 UVCoord(){
		// Tile rows are two tiles tall and V is flipped. For example, right 2, down 3 gives
		// (0.125, 1 - 0.375 = 0.625).
		Vector2 final = new Vector2(textureRight, textureDown*2);
		float dif = 1.0f/16.0f;//size of x and y in tex space;
		final *= dif;
		
		final.y = 1f - final.y;
		return final;
	}
}
