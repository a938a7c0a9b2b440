/*
 * Choice of whether a mesh source samples UVs or vertices.
 */
using System;

[Serializable]
public enum MESHMODE
{
	Uv = 0,
	Vertex = 1
}
