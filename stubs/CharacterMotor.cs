// Stand-in for Standard Assets' CharacterMotor: each frame it moves its object along inputMoveDirection, that frame's input, at a fixed speed.
using UnityEngine;

public class CharacterMotor : MonoBehaviour{
	public Vector3 inputMoveDirection;
	public float speed = 10;
	public virtual void Update(){
		transform.position = transform.position + inputMoveDirection * speed * Time.deltaTime;
		inputMoveDirection = Vector3.zero;
	}
}
