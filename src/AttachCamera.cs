using UnityEngine;

public class AttachCamera : MonoBehaviour
{		
	private Transform myTransform;										// храним весь трансформ компонента

	public Transform target;											// цель, за которой будет двигаться камера																				
	public Vector3 offset = new Vector3(0, 5, -5);								// растояние камеры до цели

	void Start()
	{
		myTransform = transform;										// запоминаем компонент трансформ, чтобы не вызывать его постоянно
	}

	void FixedUpdate()
	{                    
		if(target != null) 												//если с координатами всё в порядке
		{
			// The offset is in world space, so the camera doesn't turn with the target; the
			// default is 5 up and 5 back on z.
			myTransform.position = target.position + offset;			// двигаем камеру к target с учётом смещения
			myTransform.LookAt(target.position, Vector3.up);			// и удерживаем её в направлении target
		}
	}

}
