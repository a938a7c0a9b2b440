/*
 * Choices for what a lerp affects: position, colour, or both.
 */
using System;

[Serializable]
public enum LERPTYPE
{
	PositionColor = 0,
	Position = 1,
	Color = 2
}
