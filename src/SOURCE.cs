/*
 * Where particles originate, from a fixed state through to paint.
 */
using System;

[Serializable]
public enum SOURCE
{
	State = 0,
	Transform = 1,
	WorldObject = 2,
	SkinnedWorldObject = 3,
	Script = 4,
	Paint = 5
}
