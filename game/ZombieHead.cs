using UnityEngine;

/// <summary>
/// On a zombie's "Head" child; ZombieEnemy.die marks it when the zombie dies.
/// </summary>
public class ZombieHead : MonoBehaviour {
	public bool died;
}
