/*
 * Defines four serializable overflow modes with fixed integer values, zero to three.
 */
using System;

[Serializable]
public enum OVERFLOWMODE
{
	SourceTransform = 0,
	ParticleSystemTransform = 1,
	World = 2,
	SourcePoint = 3
}
