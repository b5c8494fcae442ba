/*
 * Draws the game-over screen on each OnGUI pass: a banner, then the Score and Wave of any
 * GameManager that survived the scene load, then two buttons. Each button plays menuSound,
 * destroys that GameManager, and loads scene 1 or scene 0. The destroy matters because the manager
 * is kept across scene loads by DontDestroyOnLoad.
 */
using UnityEngine;

[System.Serializable]
public class FinalScoreMenu : MonoBehaviour{
	public GUISkin skin;
	public Texture2D logoGame;
	private GameManager gameManager;
	public AudioClip menuSound;
	public virtual void Start(){
		if(FindObjectOfType(typeof(GameManager)) )gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
	}
	public virtual void OnGUI(){
		// Unlocks the cursor so the buttons can be clicked, since GameUI locks it during play.
		Screen.lockCursor = false;
		if(skin)GUI.skin = skin;
		
		// Sizes are written into the shared skin just before each draw, so every label uses the
		// size most recently assigned.
		skin.label.alignment = TextAnchor.MiddleCenter;
		skin.box.fontSize = 100;
		GUI.Box(new Rect(0 , Screen.height / 2 - 200 , Screen.width , 285), "GAME OVER");
		
		if(gameManager ){
			skin.label.fontSize = 35;
			GUI.Label(new Rect(Screen.width / 2 - 250 , Screen.height / 2 - 80 , 500, 50), "SCORE");
			skin.label.fontSize = 85;
			GUI.Label(new Rect(Screen.width / 2 - 250 , Screen.height / 2 - 35 , 500, 80), gameManager.Score.ToString() );
			skin.label.fontSize = 22;
			GUI.Label(new Rect(Screen.width / 2 - 250 , Screen.height / 2 + 40 , 500, 50), "LEVEL " + gameManager.Wave.ToString() );
		}
		skin.label.fontSize = 25;
		skin.button.fontSize = 55;
		if(GUI.Button(new Rect(Screen.width / 2 - 250 , Screen.height / 2 + 90 , 500, 80), "TRY AGAIN")){
			AudioSource.PlayClipAtPoint(menuSound ,Vector3.zero);
			if(FindObjectOfType(typeof(GameManager)) )Destroy((FindObjectOfType(typeof(GameManager)) as GameManager).gameObject);
			// Scene 1 is the same scene that START GAME in MenuUI loads.
			Application.LoadLevel(1);
		}
		if(GUI.Button(new Rect(Screen.width / 2 - 250 , Screen.height / 2 + 180 , 500, 80), "MAIN MENU")){
			AudioSource.PlayClipAtPoint(menuSound ,Vector3.zero);
			if(FindObjectOfType(typeof(GameManager)) )Destroy((FindObjectOfType(typeof(GameManager)) as GameManager).gameObject);
			Application.LoadLevel(0);
		}
 	}
}
