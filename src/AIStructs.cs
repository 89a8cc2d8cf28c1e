/*
 * Declares enums for AI states and the behaviour of targets.
 */
using UnityEngine;

public enum AIState
{
	Idle,
	Patrol,
	Attacking,
	TurnPosition
}

public enum TargetBehavior
{
	Static,
	Moving,
	Flying
}
