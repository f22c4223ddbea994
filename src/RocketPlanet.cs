using UnityEngine;

public class RocketPlanet : MonoBehaviour {


	private float dirChangeSpeed = 2f;
	internal static float playerSpeed = 8f;


	// Use this for initialization
	void Start () {

	}


	// Update is called once per frame
	void Update () 
	{
		float horAxis = getXAxis ();
		float verAxis = getYAxis ();
		// Normalising by the Manhattan sum gives a direction whose components' absolute values sum
		// to 1, e.g. (1,1) becomes (0.5,0.5).
		float total = Mathf.Abs (horAxis) + Mathf.Abs (verAxis);
		float xDir = 0;
		float yDir = 0;

		// Guard avoids dividing by zero when the stick is centred.
		if (total > 0) {
			xDir = horAxis / total;
			yDir = verAxis / total;
			Vector3 toVector = new Vector3 (xDir, yDir, 0);
			rigidbody.velocity = Vector3.Lerp (rigidbody.velocity, playerSpeed * toVector,
				        dirChangeSpeed * Time.deltaTime);
		} else
			rigidbody.velocity = Vector3.Lerp (rigidbody.velocity, Vector3.zero, 
			    (dirChangeSpeed/playerSpeed * 6) * Time.deltaTime);
	}

	private float getXAxis() {
		float ret = Input.GetAxis("xHorizontal");
		// NaN axis input is treated as no input.
		if (float.IsNaN (ret)) ret = 0;
		return ret;
	}

	private float getYAxis() {
		float ret = Input.GetAxis("xVertical");
		if (float.IsNaN (ret)) ret = 0;
		return ret;
	}
}
