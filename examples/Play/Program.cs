// The program's start: the host's part that Unity plays, on the engine stand-in of stubs/UnityEngine.
// It builds each scene's objects in code, steps the frame loop at 1/60 s and reads commands, one a
// line, from standard input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 60f;

	public static void Main(string[] args)
	{
		Run(Console.In, Console.Out, args.Contains("earth"));
	}

	/// <summary>From the first scene (the Earth explorer with earth), until input ends or the game quits.</summary>
	public static void Run(TextReader input, TextWriter output, bool earth)
	{
		Engine.Reset();
		int built = Application.loadedLevel;
		Build(built, earth);
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames = 1;
			switch (words.FirstOrDefault())
			{
				case "wait":
					frames = (int)MathF.Round(float.Parse(words[1]) / FrameTime);
					break;
				case "hold":
					Input.Hold(string.Join(" ", words[1..^1]), float.Parse(words[^1]));
					frames = 0;
					break;
				case "press":
					Input.Press(words[1]);
					break;
				case "click":
					Input.Click(float.Parse(words[1]), float.Parse(words[2]));
					break;
				case "type":
					Input.Type(line.TrimStart().Substring(5));
					break;
				case "hit":
					Hit(words[1], words[2], output);
					frames = 0;
					break;
				case "show":
					Show(output);
					frames = 0;
					break;
				default:
					output.WriteLine("unknown command: " + line);
					frames = 0;
					break;
			}
			for (; frames > 0 && !Application.quitting; frames--)
			{
				Engine.Frame(FrameTime);
				if (Application.loadedLevel != built)
					Build(built = Application.loadedLevel, earth);
			}
			if (Application.quitting)
			{
				output.WriteLine("quit");
				return;
			}
		}
		output.WriteLine("end of input");
	}

	/// <summary>The objects of a scene, as its scene file would hold them.</summary>
	public static void Build(int level, bool earth)
	{
		if (level == 0 && earth)
		{
			BuildEarth();
		}
		else if (level == 0)
		{
			var menu = new GameObject("Menu");
			menu.AddComponent<Camera>();
			menu.AddComponent<MenuScript>().playButton = new Texture2D(100, 100) { name = "Play" };
			menu.AddComponent<BackButton>();
		}
		else if (level >= 2 && level <= 10)
		{
			BuildLevel(level);
		}
		else
		{
			new GameObject("The End").AddComponent<BackButton>();
		}
	}

	static void BuildLevel(int level)
	{
		GameObject explosion = Engine.Prefab(new GameObject("Explosion"));
		GameObject projectile = Engine.Prefab(Body("Projectile", "Projectile"));
		projectile.AddComponent<EnemyHit>().ExplosionPrefab = explosion;

		GameObject ship = Body("Ship", "Player");
		ship.transform.position = new Vector3(0f, -4f, 0f);
		// The ship moves along its own forward, turned here to point along x.
		ship.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		ship.AddComponent<Renderer>();
		Player player = ship.AddComponent<Player>();
		player.PlayerSpeed = 10f;
		player.ProjectilePrefab = projectile;
		player.ExplosionPrefab = explosion;

		foreach (var (name, tag, type) in new[] { ("Enemy", "enemy", typeof(Enemy)), ("Enemy1", "Enemy", typeof(Enemy1)), ("Enemy2", "Enemy", typeof(Enemy2)) })
		{
			GameObject go = Body(name, tag);
			dynamic mover = go.AddComponent(type);
			mover.MinSpeed = 2f;
			mover.MaxSpeed = 6f;
			if (tag == "Enemy")
				go.AddComponent<PlayerHitMe>().ExplosionPrefab = explosion;
		}

		var counter = new GameObject("Level " + level);
		counter.AddComponent(typeof(Player).Assembly.GetType(level == 2 ? "EnemyCount" : "EnemyCount" + (level - 1)));
		counter.AddComponent<BackButton>();
	}

	static GameObject Body(string name, string tag)
	{
		var go = new GameObject(name) { tag = tag };
		go.AddComponent<Collider>();
		return go;
	}

	static void BuildEarth()
	{
		Terrain terrain = new GameObject("Terrain").AddComponent<Terrain>();
		// A hill half a unit high in the middle of a 10 by 10 patch at the origin.
		terrain.terrainData = new TerrainData { size = new Vector3(10f, 0.5f, 10f), heights = new float[,] { { 0f, 0f, 0f }, { 0f, 1f, 0f }, { 0f, 0f, 0f } } };

		var earthPlane = new GameObject("Earth");
		earthPlane.AddComponent<Renderer>();
		// A plane is 10 units a scale unit, so 360 by 180 units: a unit is a degree.
		earthPlane.transform.localScale = new Vector3(36f, 1f, 18f);

		var view = new GameObject("Camera") { tag = "MainCamera" };
		view.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		view.AddComponent<Camera>();
		ExplorerEarth explorer = view.AddComponent<ExplorerEarth>();
		explorer.earthLand = earthPlane.transform;
		// Fog that thins over the heights this small Earth has.
		explorer.fogMinimumHeight = 1f;
		explorer.fogMaximumHeight = 180f;
	}

	/// <summary>A contact: each object gets OnTriggerEnter and OnCollisionEnter with the other.</summary>
	static void Hit(string tagA, string tagB, TextWriter output)
	{
		GameObject a = GameObject.FindWithTag(tagA), b = GameObject.FindWithTag(tagB);
		if (!a || !b)
		{
			output.WriteLine("nothing tagged " + (a ? tagB : tagA));
			return;
		}
		Touch(a, b);
		Touch(b, a);
	}

	static void Touch(GameObject self, GameObject other)
	{
		Collider collider = other.GetComponent<Collider>();
		self.SendMessage("OnTriggerEnter", collider);
		self.SendMessage("OnCollisionEnter", new Collision(collider));
	}

	static void Show(TextWriter output)
	{
		output.WriteLine("level " + Application.loadedLevel);
		foreach (var (text, _) in GUI.shown)
			output.WriteLine("  gui: " + text);
		foreach (GameObject go in Engine.Objects)
			output.WriteLine("  " + go.name + " " + go.transform.position);
	}
}
