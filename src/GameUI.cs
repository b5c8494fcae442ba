/*
 * Shows the score and level HUD and a pause menu that Escape toggles. OnGUI drives pausing on
 * every pass. While the menu is open it sets Time.timeScale to 0 and unlocks the cursor; otherwise
 * it sets timeScale back to 1 and locks the cursor. ShowMessage hands text to TextLabel.
 */
using UnityEngine;

[System.Serializable]
public class GameUI : MonoBehaviour{
	public GUISkin skin;
	private GameManager gameManager;
	private bool showPauseMenu;
	public LabelText TextLabel;
	public AudioClip menuSound;
	public virtual void Start(){
		if(FindObjectOfType(typeof(GameManager)) )gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
		if(GetComponent<LabelText>() )TextLabel = GetComponent<LabelText>();
	}
	public virtual void Update(){
		// Update keeps running while timeScale is 0, so Escape can also close the menu.
		if(Input.GetKeyDown(KeyCode.Escape))PauseGame();
	}
	public virtual void PauseGame(){
		if(! showPauseMenu){
			showPauseMenu = true;
		}else{
			showPauseMenu = false;
		}
	}
	public virtual void OnGUI(){
		if(gameManager ){
			if(skin)GUI.skin = skin;
			skin.label.fontSize = 55;
			skin.label.alignment = TextAnchor.UpperLeft;
			
			GUI.Label(new Rect(100 , 100 , 500, 70), "SCORE : " + gameManager.Score);
			skin.label.fontSize = 45;
			skin.label.alignment = TextAnchor.UpperLeft;
			
			GUI.Label(new Rect(100 , 170 , 300, 60), "LEVEL : " + gameManager.Wave);
		}
		
		if(showPauseMenu){
			Time.timeScale = 0;
			Screen.lockCursor = false;
			skin.button.fontSize = 75;
			if(GUI.Button(new Rect(Screen.width / 2 - 150 , Screen.height / 2, 300, 80), "RESUME")){
				AudioSource.PlayClipAtPoint(menuSound ,Vector3.zero);
				showPauseMenu = false;
			}
			if(GUI.Button(new Rect(Screen.width / 2 - 150 , Screen.height / 2 + 90, 300, 80), "QUIT")){
				AudioSource.PlayClipAtPoint(menuSound ,Vector3.zero);
				// Destroying the persistent GameManager keeps it from staying alive in scene 0.
				if(FindObjectOfType(typeof(GameManager)) )Destroy((FindObjectOfType(typeof(GameManager)) as GameManager).gameObject);
				showPauseMenu = false;
				Application.LoadLevel(0);
			}
		}else{
			Time.timeScale = 1;
			Screen.lockCursor = true;
		}
		
	}
	public virtual void ShowMessage(string text, float time){
		// TextLabel is set only when a LabelText sits on this object or is assigned in the
		// inspector.
		TextLabel.DrawTextCenterScreen(text , time);
	}
}
