using UnityEngine;

[System.Serializable]
public class Status : MonoBehaviour{
	public int Hp = 100;
	// The object stays: GameManager watches Hp <= 0 for the player's death.
	public virtual void ApplyDamage(int damage, Vector3 direction){
		Hp -= damage;
	}
}
