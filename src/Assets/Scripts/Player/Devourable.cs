/*
 * Marks a networked object as edible and holds its mass.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Devourable : NetworkBehaviour
{
	public float Mass = 17f;
}
