/*
 * Static helpers that turn a transform to face another transform's position, either gradually with
 * a Slerp step or at once.
 */
using UnityEngine;

public class GlobalFuncs : MonoBehaviour {
	
	public static void RotateTowards (Transform source, Transform target, float rotationSpeed) 
	{
		Vector3 direction = (target.position - source.position).normalized;
		
		Quaternion lookRotation = Quaternion.LookRotation (direction);
		
		// Each call covers a fraction deltaTime times speed of the remaining angle, so the turn
		// eases out; a factor of 1 or more snaps fully.
		source.rotation = Quaternion.Slerp(source.rotation, lookRotation, Time.deltaTime * rotationSpeed);
	}
	
	public static void RotateTowardsInstant (Transform source, Transform target) 
	{
		Vector3 direction = (target.position - source.position).normalized;
		
		Quaternion lookRotation = Quaternion.LookRotation (direction);
		
		source.rotation = lookRotation;
	}
	
	

}
