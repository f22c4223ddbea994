using UnityEngine;

public class PlanetDrag : MonoBehaviour {

	private float dirChangeSpeed = 4f;
	internal static float playerSpeed = 8f;
		
	// Update is called once per frame
	void Update () 
	{
		GameObject player = GameObject.Find ("PlayerPlanet");
		float xDiff, yDiff, total;

		xDiff = player.transform.position.x - gameObject.transform.position.x;
		yDiff = player.transform.position.y - gameObject.transform.position.y;

		total = Mathf.Abs(xDiff) + Mathf.Abs(yDiff);
		float normalMultiplier = 1.0f;

		// Pull only when colours match exactly, the left trigger is held and the Manhattan
		// distance is under 10.
		if (gameObject.GetComponent<Influence>().stdColor == player.GetComponent<Influence>().stdColor &&
				Input.GetButton ("triggerL") && total < 10) {
			// Dividing by the Manhattan distance makes abs(xDiff)+abs(yDiff) equal 1; total is
			// zero only when the planet sits exactly on the player.
			xDiff /= (total * normalMultiplier);
			yDiff /= (total * normalMultiplier);
			// Perpendicular term makes the planet circle the player; the half-speed term adds a
			// pull toward it.
			Vector3 toVector = new Vector3 (playerSpeed * (yDiff), -playerSpeed * (xDiff), 0);
			toVector += new Vector3(xDiff*playerSpeed/2, yDiff*playerSpeed/2, 0);
			rigidbody.velocity = Vector3.Slerp(rigidbody.velocity, toVector, dirChangeSpeed * Time.deltaTime);
		}
		else rigidbody.velocity = Vector3.Lerp (rigidbody.velocity, Vector3.zero, 
			                                       (dirChangeSpeed/playerSpeed * 6) * Time.deltaTime);
	}
}
