/*
 * An empty component that only attaches under this name.
 */
using UnityEngine;

[System.Serializable]
public class color : MonoBehaviour {
}
