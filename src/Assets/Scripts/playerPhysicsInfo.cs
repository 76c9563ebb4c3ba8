/*
 * Serializable data holder for velocity, force and rotation vectors, with mass defaulting to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class playerPhysicsInfo
{
	public Vector3 velocity;
	
	public Vector3 force;
	
	public Vector3 rotateVelocity;
	
	public float mass = 1f;
}
