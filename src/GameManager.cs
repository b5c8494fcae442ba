/*
 * Keeps the score and mirrors the wave number from WaveManager on an object that survives scene
 * loads. When the assigned player's Hp reaches 0, it fades out, waits four seconds and loads scene
 * 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameManager : MonoBehaviour{
	public int Score;
	public int Wave;
	public int EnemysCount;
	public WaveManager waveManager;
	public Status player;
	private bool playing;
	public virtual void Awake(){
	    DontDestroyOnLoad(gameObject);
	}
	public virtual void Start(){
		// playing makes the end sequence start only once.
		playing = true;
		Score = 0;
		Wave = 1;
		if(FindObjectOfType(typeof(WaveManager)) )waveManager = FindObjectOfType(typeof(WaveManager)) as WaveManager;
	}
	public virtual void AddScore(int score){
		Score += score;
	}
	public virtual void Update(){
		if(waveManager){
			Wave = waveManager.WaveNum;
			EnemysCount = waveManager.NumEnemyInWaveMax;
		}
		// Without a Fadein component on this object, the end sequence never starts.
		if(playing && player && player.Hp <= 0 && GetComponent<Fadein>()){
			playing = false;
			StartCoroutine(End());
		}
	}
	public virtual IEnumerator End(){
		GetComponent<Fadein>().FadeOut();
		yield return new WaitForSeconds(4);
		Application.LoadLevel(2);
		// This object survives the load, so it can fade the new scene back in.
		GetComponent<Fadein>().FadeIn();
	}}
