/*
 * Drives a melee enemy each frame. AIState picks a point to head for, and Update turns toward that
 * point and walks forward through the CharacterMotor until within AttackDistance. Update also
 * plays the run, idle and attack animations on Model, and calls MeleeDamage at most once per
 * AttackTime seconds while Target is in reach. In the Recond state the destination is re-picked
 * after a random frame countdown, while Attacker chases Target every frame and drops back to
 * Recond when no Target exists. The object destroys itself once it falls below y = -300.
 */
using UnityEngine;

[System.Serializable]
public class Enemys : MonoBehaviour{
	public Transform Target;
	public string TargetTag = "Player";
	public Vector3 PositionTarget;
	public GameObject Model;
	public int Speed = 5;
	public int reconLangth = 300;
	public AItype AItypes;
	private int aiTime;
	private float lastAttackTime;
	private Vector3 lastPos;
	public float distance;
	public bool IsMoving = false;
	public float AttackDistance = 20;
	public float AttackTime = 1;
	public int AttackDamage = 2;
	public virtual void Start(){
		
		lastAttackTime = Time.time;
		
		// The random point lies up to reconLangth away on x and z (with the default 300, anywhere
		// from -300 to 300). It is replaced by the tagged object's position when one is found.
		PositionTarget = transform.position + new Vector3(Random.Range( - reconLangth, reconLangth), 0, Random.Range( - reconLangth, reconLangth));
		if(GameObject.FindGameObjectWithTag(TargetTag) )Target= GameObject.FindGameObjectWithTag(TargetTag).transform;
		if(Target)PositionTarget = Target.position;
	
	}
	public virtual void RandomDir(){
		PositionTarget = transform.position + new Vector3(Random.Range( - reconLangth, reconLangth), 0, Random.Range( - reconLangth, reconLangth));
	}
	public virtual void AIState(){
		switch(AItypes){
			case AItype.Recond:
				// aiTime counts frames, not seconds, and starts at 0, so the first Recond frame
				// picks a destination at once.
				aiTime --;
			
				if(aiTime <= 0){
					if(!Target) RandomDir();
					else{
						// Random.Range(0, 10) returns 0 to 9, so four rolls in ten (6 to 9) head
						// for Target and the rest wander.
						if(Random.Range(0, 10) > 5){
							
							PositionTarget = Target.position;
						}else{
							RandomDir();
						}
					}
					// The integer Random.Range excludes its maximum, so the next re-pick comes
					// after 50 to 299 frames.
					aiTime = Random.Range(50, 300);
				}
				return;
			case AItype.Attacker:
				
				break;
			default:
				return;
		}
		// Only the Attacker case reaches this point.
		if(!Target){
			AItypes = AItype.Recond;
		}else{
			PositionTarget = Target.position;
		}
		
		
	}
	public virtual void MeleeDamage(){
		
		Collider[] Att = Physics.OverlapSphere(transform.position, AttackDistance);
		foreach(Collider target in Att){
			if(!target)
	      		continue;
			Vector3 dir = (target.transform.position - transform.position).normalized;
			// Both vectors are unit length, so a dot of 0.5 or more means the collider lies within
			// about 60 degrees of forward; only colliders in front are hit.
			float direction = Vector3.Dot(dir, transform.forward);
			if(direction >= 0.5f){
		     	if(target.GetComponent<Status>() ) target.GetComponent<Status>().ApplyDamage(AttackDamage , transform.forward);
		     	if(target.rigidbody) target.rigidbody.AddForce(transform.forward * 500);
	      	}
       	}
	}
	
	public virtual void Update(){
		IsMoving = false;
		
		AIState();
		
		// lastPos still holds last frame's position, so moved is the distance covered in one
		// frame.
		float moved = Vector3.Distance(transform.position , lastPos);
		
		// Matching heights makes LookRotation turn the enemy only around the vertical axis.
		PositionTarget.y = transform.position.y;
		
		Quaternion Rotation = Quaternion.LookRotation(PositionTarget - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, Rotation,  Time.deltaTime * 20);
		
		
		distance = Vector3.Distance(PositionTarget, transform.position);
		Model.animation["run"].speed = moved * 2;
		if(moved > 0.1f )Model.animation.CrossFade("run");
		
		if(distance > AttackDistance){
			GetComponent<CharacterMotor>().inputMoveDirection = transform.forward;
			IsMoving = true;
		}else GetComponent<CharacterMotor>().inputMoveDirection = Vector3.zero;
		
		
		// distance is measured to PositionTarget, which may be a wander point, so the branch
		// checks the real distance to Target before attacking.
		if (distance <= AttackDistance || moved < 0.1f ){
			if(Target ){
				if(Vector3.Distance(Target.position , transform.position) > AttackDistance ){
					
				
					Model.animation.CrossFade("idle1");
				}else{
					Model.animation.CrossFade("attack1");
					if(Time.time >= lastAttackTime + AttackTime){
						MeleeDamage();
						lastAttackTime = Time.time;
					}
				}
			}else{
				Model.animation.CrossFade("idle1");
			}
		}
		lastPos = transform.position;
		
		if(transform.position.y < -300)  Destroy(gameObject);
	}
}
