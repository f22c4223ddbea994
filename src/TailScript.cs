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
		float speed, theta;

	float magni = parentPlanet.rigidbody.velocity.magnitude;
	speed = 90f * (magni/RocketPlanet.playerSpeed);

	// Fire shows only while speed increased since the last frame.
	if (magni > prevSpeed) {
		GameObject.Find("Fire").renderer.enabled = true;		
	} else {
		GameObject.Find("Fire").renderer.enabled = false;	
	}
	prevSpeed = magni;
	// Tilt is zeroed, so only the heading rotation applies.
	speed = 0;

		// Converts velocity heading to degrees, then turns 180 so the tail points backwards.
		theta =  Mathf.Rad2Deg * Mathf.Atan2(parentPlanet.rigidbody.velocity.y, 
										 parentPlanet.rigidbody.velocity.x) - 180;
		transform.eulerAngles = new Vector3 (0, 0, 0);
		transform.RotateAround (transform.position, Vector3.right, speed);
		transform.RotateAround (transform.position, Vector3.forward,  theta);
	}
}
