/*
 * Draws the Hp of the Status on the same object in the lower left corner on each OnGUI pass, and
 * draws nothing without one.
 */
using UnityEngine;

[System.Serializable]
public class GunUI : MonoBehaviour{
	public GUISkin skin;
	public virtual void Start(){
	}
	public virtual void Update(){
	}
	public virtual void OnGUI(){
		if(skin)GUI.skin = skin;
		skin.label.fontSize = 45;
		skin.label.alignment = TextAnchor.UpperLeft;
		if(GetComponent<Status>() )GUI.Label(new Rect(50 , Screen.height - 100 , 200, 60), "HEALT : " + GetComponent<Status>().Hp);
		
		// Leaves the shared skin's label at size 13 and right-aligned.
		skin.label.fontSize = 13;
		skin.label.alignment = TextAnchor.UpperRight;
	}
}
