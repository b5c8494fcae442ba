/*
 * Tints a full-screen texture black at a varying alpha, which moves toward 1 after FadeOut and
 * toward 0 after FadeIn, by FadeSpeed per second. Nothing is drawn while alpha is 0. At 0.5 a full
 * fade takes two seconds.
 */
using UnityEngine;

[System.Serializable]
public class Fadein : MonoBehaviour{
	public Texture2D texture;
	public float FadeSpeed = 0.5f;
	private float alpha;
	private float alphaTarget;
	public virtual void FadeOut(){
		alphaTarget = 1;
	}
	public virtual void FadeIn(){
		alphaTarget = 0;
	}
	public virtual void Update(){
		if(alpha < alphaTarget)alpha = System.Math.Min(alphaTarget, alpha + Time.deltaTime * FadeSpeed);
		else alpha = System.Math.Max(alphaTarget, alpha - Time.deltaTime * FadeSpeed);
	}
	public virtual void OnGUI(){
		if(alpha <= 0)return;
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.DrawTexture(new Rect(0 , 0 , Screen.width, Screen.height), texture);
	}
}
