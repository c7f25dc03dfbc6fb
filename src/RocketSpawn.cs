/*
 * Holds a rocket prefab reference and two private fields, and declares no methods.
 */
using UnityEngine;

public class RocketSpawn : MonoBehaviour {

	public GameObject Rocket;
	private GameObject GameRocket;
	private Vector3 zpos;
	}
