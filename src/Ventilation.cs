/*
 * Spins this object about its local forward axis at rotateSpeed degrees per second, independent of
 * frame rate.
 */
using UnityEngine;

public class Ventilation : MonoBehaviour {
	
	private Transform myTransform; // this transform
	public float rotateSpeed = 100f;
	
	
	void Start () 
	{
		Initialize();
	}
	
	void Update () 
	{
		Rotate();
	}
	
	void Initialize ()
	{
		myTransform = transform;
	}
	
	void Rotate ()
	{
		myTransform.Rotate (Vector3.forward * rotateSpeed * Time.deltaTime);
	}
}
