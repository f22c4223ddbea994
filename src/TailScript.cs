/*
 * Each frame, turns this object to point opposite its parent planet's velocity, or PlayerPlanet's
 * if the parent is tagged Player, and shows Fire only while that speed rises; prevSpeed keeps last
 * frame's speed.
 */
using UnityEngine;

public class TailScript : MonoBehaviour
{
	private float prevSpeed;

	// Update is called once per frame
	void Update () 
	{
		Transform parentPlanet = transform.parent;
		if (transform.parent.tag.Equals ("Player"))
				parentPlanet = GameObject.Find ("PlayerPlanet").transform;
		float tilt, theta;

	float speed = parentPlanet.rigidbody.velocity.magnitude;
	tilt = 90f * (speed/RocketPlanet.playerSpeed);

	if (speed > prevSpeed) {
		GameObject.Find("Fire").renderer.enabled = true;		
	} else {
		GameObject.Find("Fire").renderer.enabled = false;	
	}
	prevSpeed = speed;
	tilt = 0;

		// Subtracting 180 degrees turns the heading backwards; for example, velocity (0,1) gives
		// 90 - 180 = -90.
		theta =  Mathf.Rad2Deg * Mathf.Atan2(parentPlanet.rigidbody.velocity.y, 
										 parentPlanet.rigidbody.velocity.x) - 180;
		transform.eulerAngles = new Vector3 (0, 0, 0);
		transform.RotateAround (transform.position, Vector3.right, tilt);
		transform.RotateAround (transform.position, Vector3.forward,  theta);
	}
}
