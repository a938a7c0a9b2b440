/*
 * Particle properties a manipulator can change, or None for none.
 */
using System;

[Serializable]
public enum MANIPULATORPROPERTYTYPE
{
	None = 0,
	Color = 1,
	Velocity = 2,
	AdditiveVelocity = 3,
	Size = 4
}
