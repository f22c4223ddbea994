/*
 * Checks the example's behaviour by driving it the way Program.Main does: each test starts from a
 * fresh layout, feeds input lines through Program.Run, and then reads velocities, positions,
 * colours and visible decorations back from the static scene. The tests reach bodies by name with
 * GameObject.Find, so they depend on the names given in Program.LayOut. Because every test shares
 * Engine.scene, the assembly attribute makes them run one at a time.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The scene is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		// xUnit builds a new instance for each test, so every test begins with a newly laid-out
		// scene.
		Program.LayOut();
	}

	private static GameObject Body(string name)
	{
		return GameObject.Find(name);
	}

	private static Vector3 Velocity(string name)
	{
		return Body(name).GetComponent<Rigidbody>().velocity;
	}

	[Fact]
	public void StickSteersThePlayerTowardEightUnitsPerSecond()
	{
		// 200 frames at 0.02 s each is four seconds of game time, long enough for the velocity to
		// settle.
		Program.Run("1 1 0 200");
		Vector3 v = Velocity("PlayerPlanet");
		Assert.Equal(4f, v.x, 0.01f);
		Assert.Equal(4f, v.y, 0.01f);
		Assert.True(Body("PlayerPlanet").transform.position.x > 0);
	}

	[Fact]
	public void NaNAxisCountsAsNoInputAndACentredStickBrakes()
	{
		Program.Run("NaN 1 0 50");
		Vector3 v = Velocity("PlayerPlanet");
		Assert.Equal(0f, v.x);
		Assert.True(v.y > 6);
		Program.Run("0 0 0 50");
		// The NaN run leaves the player moving at more than 6; 50 frames with a centred stick must
		// bring that speed below a third.
		Assert.True(Velocity("PlayerPlanet").magnitude < v.magnitude / 3);
	}

	[Fact]
	public void CameraSitsTenBackFromThePlayer()
	{
		Program.Run("1 0 0 30");
		Vector3 player = Body("PlayerPlanet").transform.position;
		// The == here is exact, so the camera must land exactly on the offset, with no lag.
		Assert.True(Body("Main Camera").transform.position == player + new Vector3(0, 0, -10));
	}

	[Fact]
	public void BodiesPlaceDecorationsAndNearPlanetsTakeThePlayersColour()
	{
		Program.Run("0 0 0 1");
		Vector3 center = Body("GreenPlanet").transform.position;
		GameObject[] decorations = Engine.scene.Where(d => d.transform.parent == Body("GreenPlanet").transform).ToArray();
		Assert.Equal(9, decorations.Length);
		float[] angles = decorations.Select(d => d.transform.position - center)
			.Select(o => { Assert.Equal(0.8f, o.magnitude, 0.001f); return Mathf.Atan2(o.y, o.x) * 57.29578f; }).ToArray();
		foreach (float a in angles)
			foreach (float b in angles.Where(b => b != a))
				Assert.True(Math.Min(Math.Abs(a - b), 360 - Math.Abs(a - b)) > 24.9f);
		Assert.Equal("Tree Tree Tree", Program.Shown(Body("GreenPlanet")));

		Program.Run("0 0 0 300");
		Assert.True(Body("GreenPlanet").GetComponent<Influence>().stdColor == new Vector3(1, 0, 0));
		Assert.Equal("Pagoda Pagoda Pagoda", Program.Shown(Body("GreenPlanet")));
		Assert.True(Body("BluePlanet").GetComponent<Influence>().curColor == new Vector3(0, 0, 1));
		Assert.Equal("Factory Factory Factory", Program.Shown(Body("BluePlanet")));

		// Now and then the early angles leave no room 25 degrees from all of them.
		Influence green = Body("GreenPlanet").GetComponent<Influence>();
		MethodInfo start = typeof(Influence).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic);
		// Start is looked up as a non-public instance method; clearing the scene before each call
		// keeps earlier calls' objects from piling up, and Wait gives false if 50,000 calls take
		// longer than 20 seconds.
		Assert.True(Task.Run(() => { for (int i = 0; i < 50000; i++) { Engine.scene.Clear(); start.Invoke(green, null); } }).Wait(20000));
	}

	[Fact]
	public void TriggerDragsSameColouredPlanetsRoundThePlayer()
	{
		Program.Run("0 0 0 300");
		// The first 300 frames let the player's red spread to GreenPlanet, so holding the trigger
		// then drags both red planets.
		Program.Run("0 0 1 100");
		foreach (string name in new[] { "RedPlanet", "GreenPlanet" })
		{
			Assert.True(Velocity(name).magnitude > 5);
			Assert.True(Body(name).transform.position.magnitude < 4);
		}
		Assert.True(Velocity("BluePlanet") == Vector3.zero);
	}

	[Fact]
	public void OtherColoursAreNotDraggedAndAReleasedPlanetSlows()
	{
		// Without the 300-frame wait, GreenPlanet still has its own colour, so only RedPlanet is
		// dragged.
		Program.Run("0 0 1 50");
		Assert.True(Velocity("RedPlanet").magnitude > 5);
		Assert.True(Velocity("GreenPlanet") == Vector3.zero);
		float dragged = Velocity("RedPlanet").magnitude;
		Program.Run("0 0 0 20");
		Assert.True(Velocity("RedPlanet").magnitude < dragged / 2);
	}

	[Fact]
	public void TailPointsBackAndFireShowsOnlyWhileSpeedingUp()
	{
		Program.Run("0 1 0 50");
		// Pushing up must leave the Tail's local x axis facing straight down.
		Vector3 tail = Body("Tail").transform.rotation * Vector3.right;
		Assert.Equal(-1f, tail.y, 0.001f);
		Assert.True(Body("Fire").renderer.enabled);
		Program.Run("0 0 0 1");
		Assert.False(Body("Fire").renderer.enabled);
	}
}
