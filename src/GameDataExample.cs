using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameDataExample {
	public static int gameCOINS;
}
