// Stand-in for Standard Assets' CharacterMotor: each frame it moves its object along inputMoveDirection, kept until it is set again, at a fixed speed.
using UnityEngine;

public class CharacterMotor : MonoBehaviour{
	public Vector3 inputMoveDirection;
	public float speed = 10;
	public virtual void Update(){
		transform.position = transform.position + inputMoveDirection * speed * Time.deltaTime;
	}
}
