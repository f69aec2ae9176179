/*
 * Drives a free-flying camera over a scaled Earth model and a terrain, and draws an on-screen
 * panel for searching by coordinates or country name. Start sizes the world from the scale of
 * earthLand, then derives movement speeds, height limits and the factors that map degrees to world
 * units. Each frame, Update moves the camera from keyboard, scroll and middle-drag input and
 * clamps it inside the Earth bounds. Update then picks speed, field of view and near clip by
 * height band, glides toward any pending target and computes the altitude text. OnGUI edits the
 * text fields that Update reads, and clears them whenever the user moves by hand.
 */
using UnityEngine;
using System.Text.RegularExpressions;

[RequireComponent(typeof(Rigidbody), typeof(SphereCollider), typeof(MouseLookCustom))]

public class ExplorerEarth : MonoBehaviour
{
	public Terrain mainTerrain;
	public Transform earthLand;
	public bool speedChange = true;
	public float surfingSpeed = 0.5f;
	public float navigationSpeed = 1f;
	public float dragSpeed = 1f;
	public bool fOV = true;
	public float fOVSpeed = 1f;
	public bool fogControl = true;
	public float fogMaximumHeight = 4500f;
	public float fogMinimumHeight = 200f;
	public bool zFighting;
	/// <summary>
	/// Divided in Start by the summed x and z scale of earthLand to give umf, the factor that turns
	/// world units of height into displayed meters.
	/// </summary>
	private float unityMetersFactor = 30056262.1f;
    /// <summary>
    /// Degree spans used with the Earth's size: 180 along z for latitude and 360 along x for
    /// longitude.
    /// </summary>
    private float WorldLength = 180f;
    private float WorldWidth = 360f;
	private float umf;
	private float umfF;
	private float height;
	private string heightF;
    private string latitudeM = string.Empty;
    private string longitudeM = string.Empty;
	private string Idle = string.Empty;
    private string location = string.Empty;
	private string Stop = string.Empty;
	private float speedFactorAll;
	private float navigationSpeedF;
	private float dragSpeedF;
	private float fogDenseInitial;
	private float fogDenseHeight;
	private float fogDenseNormalized;
	private float totalEarthWidth;
	private float totalEarthLength;
	private float maxHeight;
	private float speedFactor;
	private float dragSpeedFactor;
	private float heightPos;
	/// <summary>
	/// Scroll values above this move the camera forward and values below it move it back, so zero
	/// leaves it still.
	/// </summary>
	private double scrollThreshold = 0;
	/// <summary>
	/// Degrees-to-units factors. For example, with localScale.z of 1024 the length is 10240 and
	/// ScaleFactorLength is 10240 / 180 ≈ 56.9, so latitude 45 maps to z ≈ 2560. ScaleFactorX and
	/// ScaleFactorZ are the inverses used to show the position.
	/// </summary>
	private float ScaleFactorLength;
	private float ScaleFactorWidth;
	private float ScaleFactorX;
	private float ScaleFactorZ;
	/// <summary>
	/// Indexed in step with the lines of the CountryList resource, so entry l must describe the
	/// same country as text line l.
	/// </summary>
	private string[] countryList =
	{
		"AFGHANISTAN",
		"ALBANIA",
		"ALGERIA",
		"ANDORRA",
		"ANGOLA",
		"ARGENTINA",
		"ARMENIA",
		"AUSTRALIA",
		"AUSTRIA",
		"AZERBAIJAN",
		"BAHAMAS",
		"BAHRAIN",
		"BANGLADESH",
		"BARBADOS",
		"BELARUS",
		"BELGIUM",
		"BELIZE",
		"BENIN",
		"BHUTAN",
		"BOLIVIA",
		"BOSNIA",
		"BOTSWANA",
		"BRAZIL",
		"BRUNEI",
		"BULGARIA",
		"BURKINAFASO",
		"BURUNDI",
		"CAMBODIA",
		"CAMEROON",
		"CANADA",
		"CHAD",
		"CHILE",
		"CHINA",
		"COLOMBIA",
		"COMOROS",
		"CONGO",
		"COSTARICA",
		"CROATIA",
		"CUBA",
		"CYPRUS",
		"CZECH",
		"DENMARK",
		"DJIBOUTI",
		"DOMINICA",
		"DOMINICAN",
		"ECUADOR",
		"EGYPT",
		"ELSALVADOR",
		"ERITREA",
		"ESTONIA",
		"ETHIOPIA",
		"FIJI",
		"FINLAND",
		"FRANCE",
		"GABON",
		"GAMBIA",
		"GEORGIA",
		"GERMANY",
		"GHANA",
		"GREECE",
		"GRENADA",
		"GUATEMALA",
		"GUINEA",
		"GUYANA",
		"HAITI",
		"HONDURAS",
		"HUNGARY",
		"ICELAND",
		"INDIA",
		"INDONESIA",
		"IRAN",
		"IRAQ",
		"IRELAND",
		"ISRAEL",
		"ITALY",
		"JAMAICA",
		"JAPAN",
		"JORDAN",
		"KAZAKHSTAN",
		"KENYA",
		"KIRIBATI",
		"KOREA",
		"KUWAIT",
		"KYRGYZSTAN",
		"LATVIA",
		"LEBANON",
		"LESOTHO",
		"LIBERIA",
		"LIBYA",
		"LITHUANIA",
		"LUXEMBOURG",
		"MACAO",
		"MACEDONIA",
		"MADAGASCAR",
		"MALAWI",
		"MALAYSIA",
		"MALDIVES",
		"MALI",
		"MALTA",
		"MAURITANIA",
		"MAURITIUS",
		"MEXICO",
		"MOLDOVA",
		"MONACO",
		"MONGOLIA",
		"MOROCCO",
		"MOZAMBIQUE",
		"MYANMAR",
		"NAMIBIA",
		"NAURU",
		"NEPAL",
		"NETHERLANDS",
		"NEWZEALAND",
		"NICARAGUA",
		"NIGER",
		"NIGERIA",
		"NORWAY",
		"OMAN",
		"PAKISTAN",
		"PALAU",
		"PANAMA",
		"PARAGUAY",
		"PERU",
		"PHILIPPINES",
		"POLAND",
		"PORTUGAL",
		"PUERTORICO",
		"QATAR",
		"ROMANIA",
		"RUSSIA",
		"RWANDA",
		"SAMOA",
		"SANMARINO",
		"SAUDIARABIA",
		"SENEGAL",
		"SERBIA",
		"SEYCHELLES",
		"SIERRALEONE",
		"SINGAPORE",
		"SLOVAKIA",
		"SLOVENIA",
		"SOMALIA",
		"SOUTHAFRICA",
		"SPAIN",
		"SRILANKA",
		"SUDAN",
		"SURINAME",
		"SWAZILAND",
		"SWEDEN",
		"SWITZERLAND",
		"SYRIA",
		"TAIWAN",
		"TAJIKISTAN",
		"TANZANIA",
		"THAILAND",
		"TOGO",
		"TONGA",
		"TRINIDAD",
		"TUNISIA",
		"TURKEY",
		"TURKMENISTAN",
		"TUVALU",
		"UAE",
		"UGANDA",
		"UK",
		"UKRAINE",
		"URUGUAY",
		"USA",
		"UZBEKISTAN",
		"VANUATU",
		"VENEZUELA",
		"VIETNAM",
		"YEMEN",
		"ZAMBIA",
		"ZIMBABWE"
	};
	private TextAsset listTXT;
	private Texture2D logo;
	/// <summary>
	/// Set by the Go To Terrain button and cleared by any manual movement. While it is true, Update
	/// glides toward the terrain centre.
	/// </summary>
	private bool goTerrain;

	/// <summary>
	/// All sizes come from earthLand's scale, so it must be scaled before play starts. Example with
	/// x and z scale of 1024: speedFactorAll = 1024 / 4096 = 0.25, navigationSpeedF = 375,
	/// dragSpeedF = 50, maxHeight ≈ 3413, and the camera starts about 1707 above the terrain.
	/// </summary>
	void Start()
	{
		umf = unityMetersFactor / (earthLand.localScale.x + earthLand.localScale.z);
		transform.rigidbody.mass = 1f;
		// Infinite drag and angular drag make the body stop at once, so only the direct transform
		// changes in Update move the camera.
		transform.rigidbody.drag = Mathf.Infinity;
		transform.rigidbody.angularDrag = Mathf.Infinity;
		transform.rigidbody.useGravity = false;
		transform.rigidbody.isKinematic = false;
		transform.rigidbody.interpolation = RigidbodyInterpolation.None;
		transform.rigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
		
		if (!mainTerrain)
		{
			mainTerrain = Terrain.activeTerrain;
		}
		
		gameObject.GetComponent<SphereCollider>().radius = 0.25f;
		listTXT = (TextAsset)Resources.Load("CountryList");
		logo = (Texture2D)Resources.Load("Logo/Logo");
		
		// Re-centres earthLand on the origin at terrain height. The bounds clamps and the lat/lon
		// mapping all assume the Earth is centred at x = z = 0.
		if ((earthLand.transform.position.x != 0f) || (earthLand.transform.position.z != 0f) || (earthLand.transform.position.y != mainTerrain.transform.position.y))
		{
			earthLand.transform.position = new Vector3(0f, mainTerrain.transform.position.y, 0f);
		}
		
		earthLand.renderer.material.shader = Shader.Find("QuaviVex/TerraLand_Earth");	
		totalEarthWidth = earthLand.transform.localScale.x * 10f;
		totalEarthLength = earthLand.transform.localScale.z * 10f;
		// InverseLerp clamps to 0..1, so any average scale of 4096 or more gives the full speed
		// factor.
		speedFactorAll = Mathf.InverseLerp(0f, 4096f, (earthLand.transform.localScale.x + earthLand.transform.localScale.z) * 0.5f);
		navigationSpeedF = speedFactorAll * 1500f * navigationSpeed;
		dragSpeedF = speedFactorAll * 200f * dragSpeed;
		speedFactor = navigationSpeedF;
		dragSpeedFactor = dragSpeedF;
		maxHeight = totalEarthWidth / 3f;
		transform.position = new Vector3(0f, mainTerrain.transform.position.y + maxHeight * 0.5f, 0f);
		ScaleFactorLength = totalEarthLength / WorldLength;
		ScaleFactorWidth = totalEarthWidth / WorldWidth;
		ScaleFactorX = WorldWidth / totalEarthWidth;
		ScaleFactorZ = WorldLength / totalEarthLength;
		
		if (zFighting)
		{
			// Raises the near clip with altitude, which Update later lowers band by band as the
			// camera descends.
			camera.nearClipPlane = maxHeight * 0.01f;
		}
		
		// Keeps the whole Earth within view from the top height, which is at most half the Earth
		// width above the terrain.
		if (camera.farClipPlane < maxHeight * 8f)
		{
			camera.farClipPlane = maxHeight * 8f;
		}
		
		if (!speedChange)
		{
			// With banding off, a fixed speed is set once, for example 375 / 7.5 = 50.
			navigationSpeed = speedFactor / 7.5f;
		}
		
		fogDenseInitial = RenderSettings.fogDensity;
	}

	/// <summary>
	/// Order matters in this method: heightPos is sampled before this frame's movement, the
	/// position is then clamped, and the speed bands read that sampled height. The target glides
	/// run last and can override manual motion.
	/// </summary>
	void Update()
	{
		// terrain height
		heightPos = (transform.position.y - mainTerrain.SampleHeight(transform.position)) - mainTerrain.transform.position.y;
		// move around horizontally
		transform.Translate(new Vector3(Input.GetAxis("Horizontal") * 10f * navigationSpeed * Time.deltaTime, 0f, 0f));
		// move around vertically
		transform.Translate(new Vector3(0f, 0f, Input.GetAxis("Vertical") * 10f * navigationSpeed * Time.deltaTime));
		
		if (fogControl)
		{
			// Uses absolute y, not height above ground. At or above fogMaximumHeight the fog is 0,
			// at or below fogMinimumHeight it is the scene's starting density, and at 2350 with
			// the defaults it is half.
			fogDenseHeight = Mathf.InverseLerp(fogMaximumHeight, fogMinimumHeight, transform.position.y);
			fogDenseNormalized = fogDenseHeight * fogDenseInitial;
			RenderSettings.fogDensity = fogDenseNormalized;
		}
		
		if (Input.GetAxis("Mouse ScrollWheel") > scrollThreshold)
		{
			transform.position = transform.position + Camera.main.transform.forward * navigationSpeed;
	 	}

		if (Input.GetAxis("Mouse ScrollWheel") < scrollThreshold)
		{
			transform.position = transform.position - Camera.main.transform.forward * navigationSpeed;
	 	}

		// Middle-button drag moves the camera opposite to the mouse, so the view follows the
		// cursor.
		if (Input.GetMouseButton(2))
		{
			transform.Translate(-new Vector3(Input.GetAxis("Mouse X") * dragSpeed, Input.GetAxis("Mouse Y") * dragSpeed, 0f));
		}

		if (heightPos < 0.5f)
		{
			heightPos = 0.5f;
		}
		
		// The ceiling is half the Earth width above the terrain, and the floor stays just above
		// the near clip plane so the Earth surface is not cut.
		if (transform.position.y > mainTerrain.transform.position.y + (totalEarthWidth * 0.5f) )
		{
			transform.position = new Vector3(transform.position.x, mainTerrain.transform.position.y + (totalEarthWidth * 0.5f), transform.position.z);
		}
		
		if (transform.position.y < earthLand.transform.position.y + transform.gameObject.camera.nearClipPlane + 0.01f)
		{
			transform.position = new Vector3(transform.position.x, earthLand.transform.position.y + transform.gameObject.camera.nearClipPlane + 0.01f, transform.position.z);
		}
		
		// These keep x and z within the Earth's half-width and half-length, which is the same
		// range that lat/lon searches map to.
		if (transform.position.x > (totalEarthWidth * 0.5f))
		{
			transform.position = new Vector3((totalEarthWidth * 0.5f), transform.position.y, transform.position.z);
		}
		
		if (transform.position.x < -(totalEarthWidth * 0.5f))
		{
			transform.position = new Vector3(-(totalEarthWidth * 0.5f), transform.position.y, transform.position.z);
		}
		
		if (transform.position.z > (totalEarthLength * 0.5f))
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, (totalEarthLength * 0.5f));
		}
		
		if (transform.position.z < -(totalEarthLength * 0.5f))
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, -(totalEarthLength * 0.5f));
		}
		
		// The bands below run in order, and each matching band overwrites the last. At exactly 0.9
		// × maxHeight both neighbouring bands match, and the lower one, 0.95, wins. Heights
		// between 0.95 and 1.0 of maxHeight match no band, so speed keeps its previous value.
		if (heightPos >= maxHeight * 0.5f)
		{
			dragSpeed = dragSpeedFactor;
		}
		
		if (heightPos >= maxHeight && speedChange)
		{
			navigationSpeed = speedFactor;
		}
		
		if (heightPos <= maxHeight * 0.95f && heightPos >= maxHeight * 0.9f && speedChange)
		{
			navigationSpeed = speedFactor * 0.975f;
		}
		
		if (heightPos <= maxHeight * 0.9f && heightPos >= maxHeight * 0.85f && speedChange)
		{
			navigationSpeed = speedFactor * 0.95f;
		}
		
		if (heightPos <= maxHeight * 0.85f && heightPos >= maxHeight * 0.8f && speedChange)
		{
			navigationSpeed = speedFactor * 0.925f;
		}
		
		if (heightPos <= maxHeight * 0.8f && heightPos >= maxHeight * 0.75f && speedChange)
		{
			navigationSpeed = speedFactor * 0.9f;
		}
		
		if (heightPos <= maxHeight * 0.75f && heightPos >= maxHeight * 0.7f && speedChange)
		{
			navigationSpeed = speedFactor * 0.875f;
		}
		
		if (heightPos <= maxHeight * 0.7f && heightPos >= maxHeight * 0.65f && speedChange)
		{
			navigationSpeed = speedFactor * 0.85f;
		}
		
		if (heightPos <= maxHeight * 0.65f && heightPos >= maxHeight * 0.6f && speedChange)
		{
			navigationSpeed = speedFactor * 0.825f;
		}
		
		if (heightPos <= maxHeight * 0.6f && heightPos >= maxHeight * 0.55f && speedChange)
		{
			navigationSpeed = speedFactor * 0.8f;
		}
		
		if (heightPos <= maxHeight * 0.55f && heightPos >= maxHeight * 0.5f && speedChange)
		{
			navigationSpeed = speedFactor * 0.775f;
		}
		
		// Drag speed only begins to change from half of maxHeight downward. Above that it stays at
		// dragSpeedFactor.
		if (heightPos <= maxHeight * 0.5f && heightPos >= maxHeight * 0.475f && speedChange)
		{
			navigationSpeed = speedFactor * 0.75f;
			dragSpeed = dragSpeedFactor;
		}
		
		if (heightPos <= maxHeight * 0.475f && heightPos >= maxHeight * 0.45f && speedChange)
		{
			navigationSpeed = speedFactor * 0.725f;
			dragSpeed = dragSpeedFactor * 0.9f;
		}
		
		if (heightPos <= maxHeight * 0.45f && heightPos >= maxHeight * 0.425f && speedChange)
		{
			navigationSpeed = speedFactor * 0.7f;
			dragSpeed = dragSpeedFactor * 0.8f;
		}
		
		if (heightPos <= maxHeight * 0.425f && heightPos >= maxHeight * 0.4f && speedChange)
		{
			navigationSpeed = speedFactor * 0.65f;
			dragSpeed = dragSpeedFactor * 0.7f;
		}
		
		if (heightPos <= maxHeight * 0.4f && heightPos >= maxHeight * 0.375f && speedChange)
		{
			navigationSpeed = speedFactor * 0.6f;
			dragSpeed = dragSpeedFactor * 0.6f;
		}
		
		if (heightPos <= maxHeight * 0.375f && heightPos >= maxHeight * 0.35f && speedChange)
		{
			navigationSpeed = speedFactor * 0.55f;
			dragSpeed = dragSpeedFactor * 0.5f;
		}
		
		if (heightPos <= maxHeight * 0.35f && heightPos >= maxHeight * 0.325f && speedChange)
		{
			navigationSpeed = speedFactor * 0.5f;
			dragSpeed = dragSpeedFactor * 0.4f;
		}
		
		if (heightPos <= maxHeight * 0.325f && heightPos >= maxHeight * 0.3f && speedChange)
		{
			navigationSpeed = speedFactor * 0.4f;
			dragSpeed = dragSpeedFactor * 0.3f;
		}
		
		// From 0.3 × maxHeight downward, each band also eases the field of view toward a narrower
		// angle and lowers the near clip. These run even when speedChange is off.
		if (heightPos <= maxHeight * 0.3f && heightPos >= maxHeight * 0.2f)
		{
			if (speedChange)
			{
				navigationSpeed = speedFactor * 0.275f;
				dragSpeed = dragSpeedFactor * 0.2f;
			}
			
			if (fOV)
			{
				camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, 45f, Time.deltaTime * fOVSpeed);
			}
			
			if (zFighting)
			{
				camera.nearClipPlane = maxHeight * 0.01f;
			}
		}
		
		if (heightPos <= maxHeight * 0.2f && heightPos >= maxHeight * 0.1f)
		{
			if (speedChange)
			{
				navigationSpeed = speedFactor * 0.15f;
				dragSpeed = dragSpeedFactor * 0.1f;
			}
			
			if (fOV)
			{
				camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, 40f, Time.deltaTime * fOVSpeed);
			}
			
			if (zFighting)
			{
				camera.nearClipPlane = maxHeight * 0.005f;
			}
		}
		
		if (heightPos <= maxHeight * 0.1f && heightPos >= maxHeight * 0.01f)
		{
			if (speedChange)
			{
				navigationSpeed = speedFactor * 0.075f;
				dragSpeed = dragSpeedFactor * 0.02f;
			}
			
			if (fOV)
			{
				camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, 37.5f, Time.deltaTime * fOVSpeed);
			}
			
			if (zFighting)
			{
				camera.nearClipPlane = maxHeight * 0.003f;
			}
		}
		
		if (heightPos <= maxHeight * 0.01f && heightPos >= maxHeight * 0.00275f)
		{
			if (speedChange)
			{
				navigationSpeed = speedFactor * 0.05f;
				dragSpeed = dragSpeedFactor * 0.015f;
			}
			
			if (fOV)
			{
				camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, 35f, Time.deltaTime * fOVSpeed);
			}
			
			if (zFighting)
			{
				camera.nearClipPlane = maxHeight * 0.002f;
			}
		}
		
		// heightPos is clamped to at least 0.5 above, so this lowest band also covers the camera
		// sitting on the ground.
		if (heightPos <= maxHeight * 0.00275f && heightPos >= 0f)
		{
			if (speedChange)
			{
				navigationSpeed = speedFactor * 0.02f;
				dragSpeed = dragSpeedFactor * 0.01f;
			}
			
			if (fOV)
			{
				camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, 30f, Time.deltaTime * fOVSpeed);
			}
			
			if (zFighting)
			{
				camera.nearClipPlane = 0.225f;
			}
		}

		// Text that is not a number yet, such as a lone "-" or "." while the user is still typing,
		// or "1-2", is skipped here because float.Parse would throw on it.
		if (latitudeM != string.Empty && latitudeM != "-" && latitudeM != "." && float.TryParse(latitudeM, out _))
		{
	        // The clamp rewrites the text itself, so the field shows 90 or -90 on the next GUI
	        // pass.
	        if (float.Parse(latitudeM) > 90f)
	        {
	            latitudeM = "90";
	        }
			else
			if (float.Parse(latitudeM) < -90f)
			{
				latitudeM = "-90";
			}
		}
		
		if (longitudeM != string.Empty && longitudeM != "-" && longitudeM != "." && float.TryParse(longitudeM, out _))
		{
			if (float.Parse(longitudeM) > 180f)
			{
				longitudeM = "180";
			}
			else
			if (float.Parse(longitudeM) < -180f)
			{
				longitudeM = "-180";
			}
		}
		
		// Latitude maps to z and longitude to x. double.Parse is safe here because TryParse
		// accepted the same strings.
		if (latitudeM != string.Empty && latitudeM != "-" && latitudeM != "." && longitudeM != string.Empty && longitudeM != "-" && longitudeM != "." && float.TryParse(latitudeM, out _) && float.TryParse(longitudeM, out _))
		{
			var lat = (float)double.Parse(latitudeM) * ScaleFactorLength;
			var lon = (float)double.Parse(longitudeM) * ScaleFactorWidth;
		
			// The flight only runs while no country search text is set. Each frame it moves a
			// fraction deltaTime × surfingSpeed of the remaining distance, for example 0.5 × 0.016
			// = 0.8%, so it slows as it nears the target and lands 0.005 × maxHeight above the
			// sampled ground.
			if (location == Stop)
			{
				transform.position = Vector3.Lerp(transform.position, new Vector3(lon, mainTerrain.SampleHeight(transform.position) + maxHeight * 0.005f + mainTerrain.transform.position.y, lat), Time.deltaTime * surfingSpeed);
			}
		}

		// A height offset that grows with umf. For example, umf ≈ 15028 gives about 3456, which is
		// subtracted from the shown altitude.
		float deltaheight = Mathf.InverseLerp(1f, 1000000f, umf) * 230000f;
		
		// Above 1% of the Earth width the altitude is shown in km. The test uses terrain y but
		// measures from earthLand y, and these agree because Start aligned them.
		if (transform.position.y - mainTerrain.transform.position.y > totalEarthWidth / 100f)
		{
		umfF = umf / 1000f;
		heightF = " km";
		height = Mathf.Round((transform.position.y - earthLand.transform.position.y) * umfF) - Mathf.Round(deltaheight / 1000);
		}
		
		if (transform.position.y - mainTerrain.transform.position.y <= totalEarthWidth / 100f)
		{
			umfF = umf;
			heightF = " m";
			height = Mathf.Round((transform.position.y - earthLand.transform.position.y) * umfF) - Mathf.Round(deltaheight);
		}

		// A km value of 1 or less is recomputed in meters, so small altitudes never show as 0 km.
		if (height <= 1f)
		{
			umfF = umf;
			heightF = " m";
			height = Mathf.Round((transform.position.y - earthLand.transform.position.y) * umfF) - Mathf.Round(deltaheight);
		}
		
		// The terrain target is its centre, 10 units above its base y, and uses the same easing as
		// the other glides.
		if (goTerrain)
		{
			transform.position = Vector3.Lerp(transform.position, new Vector3(mainTerrain.transform.position.x + mainTerrain.terrainData.size.x * 0.5f, mainTerrain.transform.position.y + 10f, mainTerrain.transform.position.z + mainTerrain.terrainData.size.z * 0.5f), Time.deltaTime * surfingSpeed);
		}
		
		// The cursor hides while any mouse button or movement key is held, and shows again
		// otherwise.
		if (Input.GetKey("mouse 0") || Input.GetKey("mouse 1") || Input.GetKey("mouse 2") || Input.GetAxis("Vertical") != 0f || Input.GetAxis("Horizontal") != 0f)
		{
			Screen.showCursor = false;
		}
		else
		{
			Screen.showCursor = true;
		}
	}

	/// <summary>
	/// Holds the text that Update reads. Any manual movement clears every search, which stops the
	/// glides Update and this method run.
	/// </summary>
	void OnGUI()
	{
		// Position
		GUI.Box(new Rect(5, (Screen.height - 30), 500, 25), "Lat:  " + transform.position.z * ScaleFactorZ + "\t\tLon:  " + transform.position.x * ScaleFactorX);
		// Height
		GUI.Box(new Rect(510, (Screen.height - 30), 250, 25), "Altitude:  " + height + heightF);
		// Search By Latitude
		GUI.Box(new Rect(5, 75, 250, 25), "Search By Latitude & Longitude");
		// Latitude
		GUI.Box(new Rect(5, 105, 85, 25), "Latitude");
		latitudeM = GUI.TextField(new Rect(90, 105, 165, 25), latitudeM);
		// Keeps only digits, dots and minus signs. Text such as "1-2" can still get through, which
		// is why Update checks it with TryParse.
		latitudeM = Regex.Replace(latitudeM, "[^0-9.-]", "");
		// Longitude
		GUI.Box(new Rect(5, 130, 85, 25), "Longitude");
		longitudeM = GUI.TextField(new Rect(90, 130, 165, 25), longitudeM);
		longitudeM = Regex.Replace(longitudeM, "[^0-9.-]", "");

		// Drawing new fields off screen with Idle as their text replaces both coordinate strings,
		// which cancels a lat/lon flight.
		if (Input.GetMouseButton(2) || Input.GetAxis("Vertical") != 0f || Input.GetAxis("Horizontal") != 0f)
		{
			latitudeM = GUI.TextField(new Rect(-100, -100, -100, -100), Idle);
			longitudeM = GUI.TextField(new Rect(-100, -100, -100, -100), Idle);
		}
		
		// Search By Location
		GUI.Box(new Rect(5, 5, 250, 25), "Search By Location");
		// Location
		location = GUI.TextField(new Rect(5, 35, 250, 25), location.ToUpper());
		// The text is uppercased before filtering, so entries compare against the all-caps country
		// names.
		location = Regex.Replace(location, "[^a-zA-Z ]", "");
	
		if (GUI.Button(new Rect(5, 160, 250, 25), "Go To Terrain"))
		{
	    	goTerrain = true;
		}

		if (Input.GetMouseButton(2) || Input.GetAxis("Vertical") != 0f || Input.GetAxis("Horizontal") != 0f)
		{
			goTerrain = false;
		}

		// Logo
		GUI.backgroundColor = new Color(0f, 0f, 0f, 0f);
		GUI.Box(new Rect(Screen.width - 175, Screen.height - 69, 170, 64), logo);

		// Resetting location to Stop ends a country or EARTH glide and lets a lat/lon search in
		// Update run again.
		if (Input.GetMouseButton(2) || Input.GetAxis("Vertical") != 0f || Input.GetAxis("Horizontal") != 0f)
		{
			location = Stop;
		}

		// Typing EARTH eases the camera back to the centre at a quarter of the Earth width in
		// height.
		if (location == "EARTH")
		{
			transform.position = Vector3.Lerp(transform.position, new Vector3(0f, (totalEarthWidth / 4f), 0f), Time.deltaTime);
		}
		
		string[] countryLines = listTXT.text.Split('\n');
		
		if (location != string.Empty)
		{
			for (int l = 0; l < countryList.Length; l++)
			{
				// A substring test, so partial input such as "CHI" first stops at CHILE.
				int matchIndex = countryList[l].IndexOf(location);
				
				if (matchIndex > -1)
				{
		       		// The camera moves only when the first word of the matching resource line
		       		// equals the typed text exactly. The second and third words are read as
		       		// latitude and longitude.
		       		if (location == countryLines[l].Split(' ')[0])
		        	{
						string lat = countryLines[l].Split(' ')[1];
						string lng = countryLines[l].Split(' ')[2];
	        			transform.position = Vector3.Lerp(transform.position, new Vector3(float.Parse(lng) * ScaleFactorWidth, mainTerrain.SampleHeight(transform.position) + maxHeight * 0.05f + mainTerrain.transform.position.y, float.Parse(lat) * ScaleFactorLength), Time.deltaTime * surfingSpeed);
		        	}
		        	
					// Ends the search at the first array entry that contains the text, even when
					// that entry's name does not match exactly.
					return;
		       	}
			}
		}
	}
}
