/*
 * Nine anchor points, row by row from top-left to bottom-right.
 */
using System;

[Serializable]
public enum ORIGIN
{
	TopLeft = 0,
	TopCenter = 1,
	TopRight = 2,
	MiddleLeft = 3,
	MiddleCenter = 4,
	MiddleRight = 5,
	BottomLeft = 6,
	BottomCenter = 7,
	BottomRight = 8
}
