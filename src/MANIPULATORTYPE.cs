/*
 * Manipulator kinds: attractors, gravitational attractor, repellent, property changer, or none.
 */
using System;

[Serializable]
public enum MANIPULATORTYPE
{
	None = 0,
	Attractor = 1,
	AttractorGravitational = 2,
	Repellent = 3,
	Property = 4
}
