using UnityEngine;

public class GlobalFuncs : MonoBehaviour {
	
	public static void RotateTowards (Transform source, Transform target, float rotationSpeed) 
	{
		// Direction from source to target; the object is turned to face it.
		Vector3 back = (target.position - source.position).normalized;
		
		Quaternion tmpRot = Quaternion.LookRotation (back);
		
		// Each call moves Time.deltaTime times rotationSpeed of the way, so call it every frame.
		source.rotation = Quaternion.Slerp(source.rotation, tmpRot, Time.deltaTime * rotationSpeed);
	}
	
	public static void RotateTowardsInstant (Transform source, Transform target) 
	{
		Vector3 back = (target.position - source.position).normalized;
		
		Quaternion tmpRot = Quaternion.LookRotation (back);
		
		source.rotation = tmpRot;
	}
	
	

}
