/*
 * Checks the Earth explorer scene that Program.Build(0, true) makes: a camera with ExplorerEarth
 * over a 360 by 180 unit plane, with a 10 by 10 terrain patch at the origin. Each test sets Input
 * (held axes and keys, clicks at GUI points, typed text), calls Run, then reads the view's
 * transform, ExplorerEarth's fields, the fog density and the texts the last GUI pass recorded.
 * xUnit makes a new instance for each test, so every test begins after the constructor's build and
 * first frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EarthTests : Scene
{
	readonly Transform view;

	public EarthTests()
	{
		Program.Build(0, true);
		Run(Frame);
		view = Find("Camera").transform;
	}

	ExplorerEarth Explorer => view.gameObject.GetComponent<ExplorerEarth>();

	/// <summary>
	/// A click inside a text field gives it focus, which GUI.Begin drops only on a later click, so
	/// the text typed next is appended to that field.
	/// </summary>
	static void TypeInto(float x, float y, string text)
	{
		Input.Click(x, y);
		Run(Frame);
		Input.Type(text);
		Run(Frame);
	}

	/// <summary>
	/// Two decimals absorb the float error of the rotation maths, so Vector3's exact equality can
	/// be used.
	/// </summary>
	static Vector3 Rounded(Vector3 v) => new Vector3(MathF.Round(v.x, 2), MathF.Round(v.y, 2), MathF.Round(v.z, 2));

	/// <summary>
	/// Splitting with a null separator splits on whitespace; the label's second and fourth words
	/// are latitude and longitude.
	/// </summary>
	static (float lat, float lon) Hud()
	{
		string[] words = GUI.shown.First(s => s.text.StartsWith("Lat:")).text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		return (float.Parse(words[1]), float.Parse(words[3]));
	}

	[Fact]
	public void StartFitsTheViewToTheEarthPlane()
	{
		// The 36 x 18 plane is 360 x 180 units: maxHeight 120, the start at half of it.
		Assert.Equal(new Vector3(0f, 60f, 0f), view.position);
		// BuildEarth gives this object only a Camera and ExplorerEarth, so these three components
		// come through ExplorerEarth.
		Rigidbody body = view.gameObject.GetComponent<Rigidbody>();
		Assert.Equal((float.PositiveInfinity, false), (body.drag, body.useGravity));
		Assert.Equal(0.25f, view.gameObject.GetComponent<SphereCollider>().radius);
		Assert.True(view.gameObject.GetComponent<MouseLookCustom>());
	}

	[Fact]
	public void KeysScrollAndDragMoveTheViewWithinTheEarth()
	{
		// A held value stays until set back to 0.
		Input.Hold("Horizontal", 1f);
		Run(0.2f);
		Input.Hold("Horizontal", 0f);
		Assert.True(view.position.x > 1f);
		float x = view.position.x, y = view.position.y;
		Input.Hold("Mouse ScrollWheel", 1f);
		Run(Frame);
		Input.Hold("Mouse ScrollWheel", 0f);
		Assert.True(view.position.y < y - 1f);
		// The middle button drags; MouseLookCustom turns only for buttons 0 and 1, so the view
		// moves without turning.
		Input.Hold("mouse 2", 1f);
		Input.Hold("Mouse X", 1f);
		Run(Frame);
		Assert.True(view.position.x < x);
		// The plane spans ±180 in x and ±90 in z about the origin.
		view.position = new Vector3(500f, 500f, -500f);
		Run(Frame);
		Assert.Equal(new Vector3(180f, 180f, -90f), view.position);
		// At x 0, z 0 the terrain samples heights[0, 0], which is 0, so the 0.31 floor is not the
		// hill.
		view.position = new Vector3(0f, -5f, 0f);
		Run(Frame);
		Assert.Equal(0.31f, view.position.y, 3);
	}

	[Fact]
	public void MouseTurnsTheViewOnlyWhileAButtonIsHeld()
	{
		Quaternion start = view.rotation;
		Input.Hold("Mouse Y", 500f);
		Run(Frame);
		Assert.Equal(start, view.rotation);
		Input.Hold("mouse 1", 1f);
		Run(Frame);
		// The tilt stops at 90 degrees up from looking down: looking north.
		Assert.Equal(Vector3.forward, Rounded(view.forward));
		Quaternion tilted = view.rotation;
		Input.Hold("Mouse Y", 0f);
		Input.Hold("Mouse X", 30f);
		Run(Frame);
		Assert.NotEqual(tilted, view.rotation);
	}

	[Fact]
	public void SpeedFieldOfViewAndFogFollowTheAltitude()
	{
		// At x 100, z 0 the terrain sample clamps to heights[0, 2], which is 0.
		float At(float y)
		{
			view.position = new Vector3(100f, y, 0f);
			Run(Frame);
			return Explorer.navigationSpeed;
		}
		float top = At(150f);
		float fog = RenderSettings.fogDensity;
		// The speed at 30 is 0.275 of that at 150, and at 1 it is 0.05, to four decimals.
		Assert.Equal(0.275f * top, At(30f), 4);
		Assert.True(view.gameObject.camera.fieldOfView < 60f);
		Assert.True(RenderSettings.fogDensity > fog);
		Assert.Equal(0.05f * top, At(1f), 4);
	}

	[Fact]
	public void CountryNameGlidesToItsCoordinatesAndAPartOfANameMovesNothing()
	{
		// (100, 45) is the search field.
		TypeInto(100f, 45f, "nige");
		Vector3 before = view.position;
		Run(2f);
		Assert.Equal(before, view.position);
		// A movement key clears the search.
		Input.Hold("Horizontal", 1f);
		Run(Frame);
		Input.Hold("Horizontal", 0f);
		// No click comes first, so this text goes to the field still focused since TypeInto.
		Input.Type("france");
		Run(20f);
		var (lat, lon) = Hud();
		Assert.Equal(46.2, lat, 0.2);
		Assert.Equal(2.2, lon, 0.2);
	}

	[Fact]
	public void LatitudeAndLongitudeGlideThereWithinTheirBounds()
	{
		// (100, 110) is the latitude field and (100, 135) the longitude; 95 shows as 90 after a
		// frame.
		TypeInto(100f, 110f, "95");
		Run(Frame);
		Assert.Contains(GUI.shown, s => s.text == "90");
		TypeInto(100f, 135f, "-20");
		Run(20f);
		var (lat, lon) = Hud();
		Assert.Equal(90.0, lat, 0.2);
		Assert.Equal(-20.0, lon, 0.2);
		// A malformed latitude is not searched for, and the rest of the frame still runs.
		TypeInto(100f, 110f, "1-2");
		view.position = new Vector3(100f, 150f, 0f);
		Run(Frame);
		Assert.Equal(new Vector3(100f, 150f, 0f), view.position);
		Assert.Contains(GUI.shown, s => s.text.StartsWith("Altitude:") && s.text.EndsWith(" km"));
	}

	[Fact]
	public void EarthGlidesBackOverTheCentre()
	{
		view.position = new Vector3(50f, 10f, 30f);
		// The capitals check that the name match ignores case.
		TypeInto(100f, 45f, "EARTH");
		Run(15f);
		Assert.Equal(new Vector3(0f, 90f, 0f), Rounded(view.position));
	}

	[Fact]
	public void GoToTerrainGlidesToItsCentreUntilAMovementKey()
	{
		// (100, 170) is a button, so a click alone starts the glide, which ends over the patch's
		// centre, x 5, z 5.
		Input.Click(100f, 170f);
		Run(20f);
		Assert.Equal(new Vector3(5f, 10f, 5f), Rounded(view.position));
		Input.Hold("Vertical", 1f);
		Run(Frame);
		Input.Hold("Vertical", 0f);
		view.position = new Vector3(50f, 50f, 50f);
		Run(2f);
		Assert.Equal(new Vector3(50f, 50f, 50f), view.position);
	}

	[Fact]
	public void AltitudeReadsInKilometresHighUpAndInMetresNearTheGround()
	{
		Assert.Contains(GUI.shown, s => s.text.StartsWith("Altitude:") && s.text.EndsWith(" km"));
		view.position = new Vector3(100f, 1f, 0f);
		Run(Frame);
		Assert.Contains(GUI.shown, s => s.text.StartsWith("Altitude:") && s.text.EndsWith(" m"));
		// GUI records a texture by its name.
		Assert.Contains(GUI.shown, s => s.text == "Logo");
	}
}
