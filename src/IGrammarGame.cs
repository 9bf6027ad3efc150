/*
 * A grammar game that reports whether a given object was hit.
 */
using UnityEngine;

public interface IGrammarGame
{
	bool ObjectHit(GameObject myObject);
}
