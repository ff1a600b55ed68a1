// Stand-in for the iTween library, outside code that can't be had here, written from its callers:
// MoveTo and RotateTo take an object from where it is to the goal over that many seconds, a new
// tween replacing an older one of the same kind; Stop ends every tween on the object.
using UnityEngine;

public class iTween : MonoBehaviour {

	bool rotate;
	Vector3 fromPosition, toPosition;
	Quaternion fromRotation, toRotation;
	float start, time;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = Begin(target, false, time);
		tween.fromPosition = target.transform.position;
		tween.toPosition = position;
	}

	// To these world euler angles.
	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		iTween tween = Begin(target, true, time);
		tween.fromRotation = target.transform.rotation;
		tween.toRotation = Quaternion.Euler(rotation);
	}

	public static void Stop(GameObject target)
	{
		foreach (Component tween in target.components.FindAll(component => component is iTween))
		{
			((iTween)tween).enabled = false;
			Destroy(tween);
		}
	}

	static iTween Begin(GameObject target, bool rotate, float time)
	{
		iTween tween = (iTween)target.components.Find(component => component is iTween && ((iTween)component).rotate == rotate && ((iTween)component).enabled);
		if (tween == null)
			tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.start = Time.time;
		tween.time = time;
		return tween;
	}

	void Update()
	{
		float done = System.Math.Min(1, (Time.time - start) / time);
		if (rotate)
			transform.rotation = Quaternion.Slerp(fromRotation, toRotation, done);
		else
			transform.position = fromPosition + (toPosition - fromPosition) * done;
		if (done >= 1)
		{
			enabled = false;
			Destroy(this);
		}
	}
}
