using UnityEngine;

/// <summary>
/// An upright capsule standing on transform.position, kept out of the blocks of its map.
/// </summary>
public class CharacterCollider : MonoBehaviour {
	public float radius = 0.5f;
	public float height = 2;
	public Map map;
	public bool grounded;

	// Centres of the lower and upper spheres, relative to transform.position.
	public Vector3 bottom {
		get { return new Vector3(0, radius, 0); }
	}
	public Vector3 top {
		get { return new Vector3(0, height - radius, 0); }
	}

	void Update () {
		grounded = false;
		if (map) MapCharacterCollision.Collision(map, this);
	}

	public void OnCollision(Vector3 point, Vector3 normal) {
		if (normal.y > 0) grounded = true;
	}
}
