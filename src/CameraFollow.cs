/*
 * After every frame's updates, moves this object onto PlayerPlanet, then ten units back along z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	void LateUpdate () 
	{
		transform.position = GameObject.Find ("PlayerPlanet").transform.position;
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 10);
	}
}
