/*
 * Orders in which particles can be emitted, seven options in all.
 */
using System;

[Serializable]
public enum SORTING
{
	Scrambled = 0,
	ScrambledLinear = 1,
	Burst = 2,
	Linear = 3,
	Reversed = 4,
	NearestNeighbor = 5,
	NearestNeighborReversed = 6
}
