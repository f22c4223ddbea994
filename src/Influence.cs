/*
 * Blends this planet's colour toward the standard colours of nearby planets and the player, and
 * shows decorations as each colour channel rises. Start scatters nine hidden Tree, Factory and
 * Pagoda children at spaced angles around the planet. Each Update gathers every Planet-tagged
 * object plus the Player and averages the standard colours of those within range. It then eases
 * curColor toward that average. If a neighbour's standard colour is nearer curColor than the
 * planet's own, the planet takes that colour outright and skips the rest of that frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Influence : MonoBehaviour 
{
	/// <summary>
	/// Distances are clamped up to minDist, and only objects nearer than maxDist are averaged; the
	/// weights do not depend on distance.
	/// </summary>
	private const float minDist = 3f;
	private const float minDistWeight = 1.0f;
	private const float maxDist = 5.0f;
	public Vector3 stdColor = new Vector3(1.0f, 0.0f, 0.0f);
	public Vector3 curColor = new Vector3(1.0f, 0.0f, 0.0f);
	private float planetDist;
	/// <summary>
	/// Angles in degrees, one per decoration slot; slot i holds a Tree, Factory or Pagoda, chosen
	/// by i % 3.
	/// </summary>
	private float[] drawAngles = new float[9];
	private GameObject[] colorObjs = new GameObject[9];
	
	// Use this for initialization
	void Start () 
	{
		curColor = stdColor;
		int redraws = 0;
		for (int i = 0; i < 9; i++)
		{
			// Rejection sampling: retry slot i until it is at least 25 degrees from every earlier
			// angle, wrapping around 360. The earlier angles can leave no such room, so every
			// 1000th redraw starts again from slot 0.
			drawAngles[i] = Random.Range(0.0f, 359.0f);
			for (int j = 0; j < i; j++)
			{
				if ((Mathf.Abs(drawAngles[i] - drawAngles[j]) < 25.0f) ||
					(Mathf.Abs(drawAngles[i] - drawAngles[j]) > 335.0f) ||
					(Mathf.Abs(drawAngles[j] - drawAngles[i]) > 335.0f))
				{
					// Setting i to -1 lets the loop's i++ restart at slot 0, while i - 1 makes it
					// redraw the same slot.
					i = (++redraws % 1000 == 0) ? -1 : i - 1;
					break;
				}
			}
		}
		for (int i = 0; i < 9; i++)
		{
			string planetString = string.Empty;
			if (i % 3 == 0) planetString = "Tree";
			else if (i % 3 == 1) planetString = "Factory";
			else planetString = "Pagoda";
			colorObjs[i] = (GameObject)Instantiate(Resources.Load(planetString), 
					gameObject.transform.position, Quaternion.identity);
			colorObjs[i].transform.Rotate(Vector3.forward, drawAngles[i]);
			// Because the child is rotated first, this local-space Translate pushes it 0.8 units
			// out along that angle.
			colorObjs[i].transform.Translate (0, 0.8f, 0);
			colorObjs[i].transform.parent = gameObject.transform;
			colorObjs[i].renderer.enabled = false;
		}
	}
	
	private List<GameObject> getAllObjs()
	{
		GameObject[] planets = GameObject.FindGameObjectsWithTag ("Planet");
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		List<GameObject> allObj = new List<GameObject>();
		foreach (GameObject g in planets) allObj.Add (g);
		allObj.Add(player);
		return allObj;
	}
	
	// Update is called once per frame
	void Update () 
	{
		List<GameObject> allObj = getAllObjs();
		Vector3 newColor = new Vector3();
		float totalWeight = 0.0f;
		foreach (GameObject g in allObj)
		{
			planetDist = (gameObject.transform.position - g.transform.position).magnitude;
			if (planetDist < minDist) planetDist = minDist;
			if (planetDist < maxDist)
			{
				float weight = 1.0f;
				float curStdDist, colStdDist;
				curStdDist = (stdColor - curColor).sqrMagnitude;
				// Every gathered object, the player included, needs an Influence component here.
				colStdDist = (g.GetComponent<Influence>().stdColor - curColor).sqrMagnitude;
				float sameMultiplier = 1.0f;
				if (g.tag.Equals("Player")) 
				{
					// A player within range counts 1.9 times as much as an ordinary planet in the
					// average.
					weight *= 1.90f;
				}

				if (g != gameObject) {
					newColor += g.GetComponent<Influence>().stdColor * weight;
					totalWeight += weight;
				}
				else {
					newColor += g.GetComponent<Influence>().stdColor * sameMultiplier * weight;
					totalWeight += weight * sameMultiplier;
				}

				if ((curStdDist > colStdDist))
				{
					stdColor = g.GetComponent<Influence>().stdColor;
					curColor = stdColor;
					gameObject.renderer.material.color = new Color(curColor.x, curColor.y, curColor.z);
					return;
				}
			}
		}
		newColor /= totalWeight;
		// The blend factor is 0.4 per second scaled by frame time, so at 60 frames per second each
		// frame moves about 0.0067 of the way.
		curColor = Vector3.Lerp (curColor, newColor, 0.4f * Time.deltaTime);
		gameObject.renderer.material.color = new Color(curColor.x, curColor.y, curColor.z);
		float thresh1 = 0.3f, thresh2 = 0.4f, thresh3 = 0.5f;
		// Red reveals the Pagoda slots 2, 5 and 8, blue the Factory slots 1, 4 and 7, and green
		// the Tree slots 0, 3 and 6; for example, x = 0.45 shows slots 2 and 5 only.
		if (curColor.x > thresh1 ) colorObjs[2].renderer.enabled = true;
		else colorObjs[2].renderer.enabled = false;
		if (curColor.x > thresh2) colorObjs[5].renderer.enabled = true;
		else colorObjs[5].renderer.enabled = false;
		if (curColor.x > thresh3) colorObjs[8].renderer.enabled = true;
		else colorObjs[8].renderer.enabled = false;
		
		if (curColor.z > thresh1) colorObjs[1].renderer.enabled = true;
		else colorObjs[1].renderer.enabled = false;
		if (curColor.z > thresh2) colorObjs[4].renderer.enabled = true;
		else colorObjs[4].renderer.enabled = false;
		if (curColor.z > thresh3) colorObjs[7].renderer.enabled = true;
		else colorObjs[7].renderer.enabled = false;
		
		if (curColor.y > thresh1) colorObjs[0].renderer.enabled = true;
		else colorObjs[0].renderer.enabled = false;
		if (curColor.y > thresh2) colorObjs[3].renderer.enabled = true;
		else colorObjs[3].renderer.enabled = false;
		if (curColor.y > thresh3) colorObjs[6].renderer.enabled = true;
		else colorObjs[6].renderer.enabled = false;
	}
}
