/*
 * Declares navigation modes and a struct pairing a damage amount with its owner.
 */
using UnityEngine;

public enum NavMode
{
	Third,
	Cockpit,
	None
}

public struct DamagePackage
{
	public int Damage;
	public GameObject Owner;
}
