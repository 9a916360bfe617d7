/*
 * Objective with a next object; completing it retargets the arrow there.
 */
using UnityEngine;

public class RemoveIceObjective : LevelObject {

	public GameObject next;
}
