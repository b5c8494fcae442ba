/*
 * Spawns waves of EnemyPrefab copies, 5 units apart along X. Start spawns the first wave, and a
 * new one comes once no Enemys remains. Each wave is one larger.
 */
using UnityEngine;

[System.Serializable]
public class WaveManager : MonoBehaviour{
	public GameObject EnemyPrefab;
	public int WaveNum;
	public int NumEnemyInWaveMax = 2;
	public virtual void Start(){
		NextWave();
	}
	public virtual void Update(){
		if(!FindObjectOfType(typeof(Enemys)))NextWave();
	}
	public virtual void NextWave(){
		WaveNum ++;
		NumEnemyInWaveMax ++;
		for(int i = 0; i < NumEnemyInWaveMax; i++)Instantiate(EnemyPrefab, transform.position + new Vector3(i * 5, 0, 0), Quaternion.identity);
	}
}
