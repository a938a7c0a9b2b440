/*
 * Detail levels for a brush preset, from Perfect down to Low.
 */
using System;

[Serializable]
public enum BRUSHDETAIL
{
	Perfect = 0,
	High = 1,
	Medium = 2,
	Low = 3
}
