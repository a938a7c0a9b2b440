/*
 * Choices for where a particle's colour comes from: its source, or its lifetime colour.
 */
using System;

[Serializable]
public enum COLORSOURCE
{
	Source = 0,
	LifetimeColor = 1
}
