/*
 * Property transitions for manipulators: either none, or a lerp.
 */
using System;

[Serializable]
public enum MANIPULATORPROPERTYTRANSITION
{
	None = 0,
	Lerp = 1
}
