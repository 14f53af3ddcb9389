/*
 * Loads a Resources asset as a Material; a non-Material gives null.
 */
using UnityEngine;

public static class MyLoad
{
	public static Material material (string path)
	{
		return Resources.Load (path) as Material;
	}
}
