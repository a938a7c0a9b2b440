/*
 * Shapes of a manipulator's area of effect: sphere or box.
 */
using System;

[Serializable]
public enum MANIPULATORSHAPE
{
	Sphere = 0,
	Box = 1
}
