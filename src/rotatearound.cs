/*
 * Orbits this object around the target's position on the world up axis, turning angle degrees
 * every frame.
 */
using UnityEngine;

public class rotatearound : MonoBehaviour 
{
	public Transform rotateAroundTarget;
	public float angle;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void LateUpdate () 
	{
		transform.RotateAround(rotateAroundTarget.position,Vector3.up,angle);
	}
}
