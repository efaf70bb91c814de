/*
 * Two task operations: COLLECTED is zero and NODO is one.
 */
using UnityEngine;

public enum TaskOperation
{
	COLLECTED,
	NODO
}
