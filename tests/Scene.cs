using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and steps the frame loop at 1/60 s, as the start does.</summary>
public abstract class Scene
{
	protected const float Frame = 1f / 60f;

	protected Scene() => Engine.Reset();

	protected static void Run(float seconds)
	{
		for (int frames = (int)MathF.Round(seconds / Frame); frames > 0; frames--)
			Engine.Frame(Frame);
	}

	protected static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

	protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);
}
