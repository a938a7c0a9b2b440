/*
 * Transition styles: none, lerp, and two fade variants.
 */
using System;

[Serializable]
public enum TRANSITION
{
	None = 0,
	Lerp = 1,
	Fade = 2,
	Fade2 = 3
}
