using UnityEngine;

/// <summary>
/// Base of every objective: completing one tells the listeners, such as the Arrow, which objective it was.
/// </summary>
public class LevelObject : MonoBehaviour {

	public static event System.Action<GameObject> Objective_Complete;
	public bool isLastObjective;

	public void ObjectiveCompleted()
	{
		if (Objective_Complete != null)
			Objective_Complete(gameObject);
	}
}
