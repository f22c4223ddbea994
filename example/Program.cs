// The engine's part: lays out the scene, then runs frames for each input line read.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		LayOut();
		string line;
		// Reading stops at the end of input, when ReadLine gives null; each line runs its frames
		// and then prints one report.
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.WriteLine(Report());
		}
	}

	/// <summary>
	/// Clears the shared scene first, so each call, as each test makes, starts again from these
	/// seven objects, whose behaviours run Start on the next Engine.Step.
	/// </summary>
	public static void LayOut()
	{
		Engine.scene.Clear();
		GameObject player = Body("PlayerPlanet", "Player", Vector3.zero, new Vector3(1, 0, 0));
		player.AddComponent<RocketPlanet>();
		GameObject tail = new GameObject("Tail");
		// The parent setter keeps the world position, and Tail is made at the origin where the
		// player sits, so its offset is zero and it moves with the player.
		tail.transform.parent = player.transform;
		tail.AddComponent<TailScript>();
		GameObject fire = new GameObject("Fire");
		fire.transform.parent = tail.transform;
		fire.AddComponent<Renderer>();
		new GameObject("Main Camera").AddComponent<CameraFollow>();
		Body("RedPlanet", "Planet", new Vector3(3, 0, 0), new Vector3(1, 0, 0)).AddComponent<PlanetDrag>();
		Body("GreenPlanet", "Planet", new Vector3(0, 3, 0), new Vector3(0, 1, 0)).AddComponent<PlanetDrag>();
		Body("BluePlanet", "Planet", new Vector3(0, -10, 0), new Vector3(0, 0, 1)).AddComponent<PlanetDrag>();
	}

	private static GameObject Body(string name, string tag, Vector3 position, Vector3 color)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = position;
		g.AddComponent<Rigidbody>();
		g.AddComponent<Renderer>();
		g.AddComponent<Influence>().stdColor = color;
		return g;
	}

	// One line: "xHorizontal xVertical triggerL frames".
	public static void Run(string line)
	{
		// Invariant parsing reads "0.5" the same in every locale and accepts "NaN"; a line with
		// fewer than four numbers makes the indexing below throw.
		float[] v = line.Split(' ', StringSplitOptions.RemoveEmptyEntries)
			.Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		Input.state["xHorizontal"] = v[0];
		Input.state["xVertical"] = v[1];
		Input.state["triggerL"] = v[2];
		// The count is compared as a float, so "2.5" runs three frames (i = 0, 1, 2) and zero or
		// less runs none.
		for (int i = 0; i < v[3]; i++) Engine.Step();
	}

	public static string Report()
	{
		string report = "camera " + GameObject.Find("Main Camera").transform.position +
			", tail points " + GameObject.Find("Tail").transform.rotation * Vector3.right +
			", fire " + (GameObject.Find("Fire").renderer.enabled ? "on" : "off");
		// Lists only objects that carry an Influence, such as the four made by Body.
		foreach (GameObject g in Engine.scene.Where(g => g.GetComponent<Influence>() != null))
			report += "\n" + g.name + " at " + g.transform.position + ", velocity " + g.GetComponent<Rigidbody>().velocity +
				", colour " + g.GetComponent<Influence>().curColor + ", shows " + Shown(g);
		return report;
	}

	// The names of a body's decorations that show.
	public static string Shown(GameObject body)
	{
		// Only direct children of the body count; a child without a Renderer is left out, and no
		// match gives an empty string.
		return string.Join(" ", Engine.scene.Where(d => d.transform.parent == body.transform && d.renderer != null &&
			d.renderer.enabled).Select(d => d.name));
	}
}
