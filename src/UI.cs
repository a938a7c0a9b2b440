using UnityEngine;
using System.Collections;

[System.Serializable]
public class UI {
	public int x, y;
	public float width, height;
	public UnityScript.Lang.Array texte;
	public GUIStyle style;
	public bool visible;

	public UI(int x, int y, float width, float height, UnityScript.Lang.Array texte, GUIStyle style, bool visible) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
		this.texte = texte;
		this.style = style;
		this.visible = visible;
	}
}
