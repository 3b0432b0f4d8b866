using UnityEngine;

/// <summary>
/// Pushes a character collider out of the map's filled blocks in up to three passes; each pass
/// scans the cells around the collider, keeps the deepest contact, moves the transform by its delta
/// and reports the point and outward normal to OnCollision.
/// </summary>
public class MapCharacterCollision  {
	public static void Collision(Map map, CharacterCollider collider) {
		// Resolving one contact can leave or cause another, so later passes recheck from the moved
		// position.
		for (int i = 0; i < 3; i++) {
			Contact? cont = GetClosestContact(map, collider);
			if (cont == null) break;
			Contact contact = (Contact)cont;

			collider.transform.position += contact.delta;
			collider.OnCollision(contact.SourcePoint, contact.delta.normalized);
		}
	}

	static Contact? GetClosestContact(Map map, CharacterCollider collider) {
		Vector3 pos = collider.transform.position;
		int xmin = Mathf.FloorToInt(pos.x - collider.radius);
		int ymin = Mathf.FloorToInt(pos.y);
		int zmin = Mathf.FloorToInt(pos.z - collider.radius);
		int xmax = Mathf.CeilToInt(pos.x + collider.radius);
		int ymax = Mathf.CeilToInt(pos.y + collider.height);
		int zmax = Mathf.CeilToInt(pos.z + collider.radius);
		Contact? worstContact = null;
		for (int x = xmin; x <= xmax; x++) {
			for (int y = ymin; y <= ymax; y++) {
				for (int z = zmin; z <= zmax; z++) {
					// Only the filled cells of the chunks are tested as cubes.
					if (map.GetBlock(x, y, z) != 0) {
						Contact? cont = BlockCharacterCollision.GetContactBlockCharacter(new Vector3(x, y, z), pos, collider);
						if (cont != null) {
							if (((Contact)cont).delta.magnitude > float.Epsilon) {
								Contact contact = (Contact)cont;
								// After the surface shift, sqrDistance is the squared penetration,
								// so the largest is the deepest overlap.
								if (worstContact == null || contact.sqrDistance > ((Contact)worstContact).sqrDistance) {
									worstContact = contact;
								}
							}
						}
					}
				}
			}
		}
		return worstContact;
	}


}
