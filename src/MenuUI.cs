/*
 * Draws the main menu with a logo and three buttons. Each button plays menuSound, then loads scene
 * 1, opens a store search page through a market: URI, or quits the application.
 */
using UnityEngine;

[System.Serializable]
public class MenuUI : MonoBehaviour{
	public GUISkin skin;
	public Texture2D logoGame;
	public AudioClip menuSound;
	public virtual void Start(){
	}
	public virtual void OnGUI(){
		Screen.lockCursor = false;
		if(skin)GUI.skin = skin;
		skin.label.fontSize = 25;
		skin.label.alignment = TextAnchor.MiddleCenter;
		skin.button.fontSize = 55;
		if(GUI.Button(new Rect(Screen.width / 2 - 250 , Screen.height / 2, 500, 80), "START GAME")){
			AudioSource.PlayClipAtPoint(menuSound ,Vector3.zero);
			Application.LoadLevel(1);
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 - 250 , Screen.height / 2 + 100, 500, 80), "MORE GAMES")){
			AudioSource.PlayClipAtPoint(menuSound ,Vector3.zero);
			Application.OpenURL ("market://search?q=examplestudio&c=apps");
		}
		if(GUI.Button(new Rect(Screen.width / 2 - 250 , Screen.height / 2 + 200, 500, 80), "	QUIT GAME")){
			AudioSource.PlayClipAtPoint(menuSound ,Vector3.zero);
			// Application.Quit has no effect inside the editor.
			Application.Quit();
		
		}
		
		
	
		// The 924 by 250 logo is centered horizontally, and its bottom edge sits at screen center,
		// exactly where the START GAME button begins.
		GUI.DrawTexture(new Rect(Screen.width / 2 - (924 / 2) , Screen.height / 2 - 250 , 924, 250), logoGame);
	}
}
