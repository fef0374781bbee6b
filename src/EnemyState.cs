/*
 * Names the two idle states an enemy can take.
 */
using UnityEngine;

public enum EnemyState
{
	Idle1, Idle2
};
