/*
 * Tests a character's two end spheres against one unit cube: each center is clamped onto the cube,
 * the nearer result is kept, and its source point moves to the sphere surface so delta becomes the
 * push-out vector.
 */
using UnityEngine;

public class BlockCharacterCollision {
	public static Contact? GetContactBlockCharacter(Vector3 blockPos, Vector3 pos, CharacterCollider collider) {
		Contact contactBottom = GetClosestPoint(blockPos, pos + collider.bottom);
		Contact contactTop = GetClosestPoint(blockPos, pos + collider.top);
		Contact worstContact = contactBottom;
		if (contactTop.sqrDistance < worstContact.sqrDistance) {
			worstContact = contactTop;
		}
		if (worstContact.sqrDistance > collider.radius * collider.radius) return null;
		// Cube at origin, center (0,1,0), radius 0.6: closest (0,0.5,0), source becomes (0,0.4,0),
		// delta (0,0.1,0) pushes up 0.1. A center inside the cube gives zero delta.
		Vector3 delta = worstContact.delta.normalized * collider.radius;
		worstContact.SourcePoint += delta;
		return worstContact;
	}
	static Contact GetClosestPoint(Vector3 blockPos, Vector3 point) {
		Vector3 min = blockPos - Vector3.one/2;
		Vector3 max = blockPos + Vector3.one/2;
		Vector3 newPoint = point;
		for (int axes = 0; axes < 3; axes++) {
			if (newPoint[axes] > max[axes]) newPoint[axes] = max[axes];
			if (newPoint[axes] < min[axes]) newPoint[axes] = min[axes];
		}
		return new Contact(newPoint, point);
	}
}

public struct Contact {
	public Vector3 ClosestPoint, SourcePoint;
	public Contact(Vector3 closestPoint, Vector3 sourcePoint) {
		this.ClosestPoint = closestPoint;
		this.SourcePoint = sourcePoint;
	}
	public float sqrDistance {
		get {
			return (ClosestPoint - SourcePoint).sqrMagnitude;
		}
	}
	public Vector3 delta {
		get {
			return ClosestPoint - SourcePoint;
		}
	}
}
