/*
 * Each physics step, moves the CharacterController from the horizontal and vertical input axes
 * scaled by speed; SimpleMove also applies gravity.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour
{
	private CharacterController cc;
	public float speed = 10;

	void Awake()
	{
		cc = GetComponent<CharacterController>();
	}
	void FixedUpdate()
	{
		Vector3 tmpMove = Vector3.zero;
		tmpMove.x = Input.GetAxis("Horizontal") * speed;				// смотрим вправо-влево
		tmpMove.z = Input.GetAxis("Vertical") * speed;				// смотрим вверх-вниз
		// применяем работу функции					
		cc.SimpleMove(tmpMove);
	}

}
