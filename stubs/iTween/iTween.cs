// Stand-in for iTween (not the iTween library): a small working replacement for the two calls
// that ZombieEnemy makes. Each adds a component that moves or turns the object to the target
// over that much game time, linearly, frame by frame.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;
	bool rotate;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Add(target, target.transform.position, position, time, false);
	}

	public static void RotateTo(GameObject target, Vector3 eulerAngles, float time)
	{
		Add(target, target.transform.eulerAngles, eulerAngles, time, true);
	}

	static void Add(GameObject target, Vector3 from, Vector3 to, float time, bool rotate)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.time = time;
		tween.rotate = rotate;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Vector3 now = Vector3.Lerp(from, to, time > 0 ? elapsed / time : 1);
		if (rotate) transform.eulerAngles = now;
		else transform.position = now;
		if (elapsed >= time) Destroy(this);
	}
}
