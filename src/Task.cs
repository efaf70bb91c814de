/*
 * Holds a private float condition and a TaskType, with no members that expose them.
 */
using UnityEngine;

public class Task {
	private float condition;
	private TaskType type;


}
