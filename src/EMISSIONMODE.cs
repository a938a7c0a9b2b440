/*
 * Emission modes: driven by time, or driven by script calls.
 */
using System;

[Serializable]
public enum EMISSIONMODE
{
	Time = 0,
	Scripted = 1
}
