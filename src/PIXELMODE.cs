/*
 * Pixel sampling choices: bilinear filtering or direct Pixel32 reads.
 */
using System;

[Serializable]
public enum PIXELMODE
{
	Bilinear = 0,
	Pixel32 = 1
}
