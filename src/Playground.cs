using UnityEngine;

[System.Serializable]
public class Playground : MonoBehaviour {
	public static Playground reference;
	public bool buildZeroAlphaPixels;

	void Awake() {
		reference = this;
	}

	// The image's pixels row by row from the bottom.
	public static Color32[] GetPixels(Texture2D image) {
		return image.GetPixels32();
	}
}
