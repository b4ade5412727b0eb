/*
 * Returns a copy of a Vector3 with only x replaced.
 */
using UnityEngine;

public static class ClassExtensions
{
	public static Vector3 NewX(Vector3 vector, float x)
	{
		vector.x = x;
		return vector;
	}
}
