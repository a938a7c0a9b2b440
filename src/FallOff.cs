/*
 * Falloff curves available: Gauss, Linear and Needle.
 */
using System;

[Serializable]
public enum FallOff
{
	Gauss = 0,
	Linear = 1,
	Needle = 2
}
