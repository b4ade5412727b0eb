/*
 * Carries a single integer on a game object for other components.
 */
using UnityEngine;

public class ObTag : MonoBehaviour
{
	public int ob;
}
