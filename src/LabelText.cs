/*
 * Shows one centered message that fades in until its expiry time and fades out afterwards.
 */
using UnityEngine;

[System.Serializable]
public class LabelText : MonoBehaviour{
	private string textcenter = string.Empty;
	private float textalpha;
	private float texttime;
	public GUISkin skin;
	public virtual void Start(){}
	public virtual void Update(){
		
	}
	public virtual void OnGUI(){
		if(skin)GUI.skin = skin;
		if(Time.time < texttime ){
			// Each OnGUI call moves alpha one hundredth of the way to its goal, so from 0 a single
			// call gives 0.01. Fade speed therefore follows the OnGUI call rate.
			textalpha += (1 - textalpha) / 100; 
		}else{
			textalpha += (0 - textalpha) / 100;
		}
		GUI.color = new Color(1,1,1,textalpha);
		skin.label.alignment = TextAnchor.MiddleCenter;
		skin.label.fontSize = 45;
		if(!string.IsNullOrEmpty(textcenter) )
			GUI.Label(new Rect(0 , Screen.height / 2 - 50 , Screen.width, 50), textcenter);
	}
	public virtual void DrawTextCenterScreen(string text , float time){
		textcenter = text;
		// time is a duration in seconds counted from now.
		texttime = Time.time + time;
	}
}
