using UnityEngine;
using System.Collections;

[System.Serializable]
public class randomhindernis : MonoBehaviour {
	public void rnd() {
		foreach (Transform hindernis in transform)
			hindernis.gameObject.active = Random.Range(0, 2) == 1;
	}
}
