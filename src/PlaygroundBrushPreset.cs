/*
 * Inspector data for one brush: its texture, scale, detail, reach, spacing and stop rule.
 */
using UnityEngine;

[System.Serializable]
public class PlaygroundBrushPreset : MonoBehaviour {
	public string presetName = "Brush";
	public Texture2D texture = null;
	public float scale = 1;
	public BRUSHDETAIL detail = 0;
	public float distance = 10000;
	public float spacing = 0.1f;
	public bool exceedMaxStopsPaint = false;
}
