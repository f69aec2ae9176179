/*
 * Checks that a level loads only when the fade-out ends, that a request made during a fade is
 * dropped, and that the fader goes after fading back in.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FadeTests : Scene
{
	[Fact]
	public void PlayFadesForFiveSecondsThenLoadsLevelTwoOnce()
	{
		Program.Build(0, false);
		Input.Click(250f, 250f);
		Run(4.9f);
		Assert.Equal(0, Application.loadedLevel);
		// This click comes while fading is set, so AutoFade.LoadLevel returns at once.
		Input.Click(250f, 250f);
		Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Count("AutoFade"));
		Assert.Null(Find("Menu"));
	}

	[Theory]
	[InlineData(2, 3)]
	[InlineData(3, 4)]
	[InlineData(4, 5)]
	[InlineData(5, 6)]
	[InlineData(6, 7)]
	[InlineData(7, 8)]
	[InlineData(8, 9)]
	[InlineData(9, 10)]
	[InlineData(10, 11)]
	public void CounterLoadsItsNextLevelOnceNoEnemyIsLeft(int level, int next)
	{
		Program.Build(level, false);
		var touch = new Collision(Find("Ship").GetComponent<Collider>());
		// Only two objects match: the first enemy's tag is lowercase enemy.
		foreach (GameObject enemy in Engine.Objects.Where(o => o.tag == "Enemy").ToList())
		{
			Run(1f);
			Assert.Null(Find("AutoFade"));
			enemy.SendMessage("OnCollisionEnter", touch);
		}
		Run(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Count("AutoFade"));
		Run(0.2f);
		Assert.Equal(next, Application.loadedLevel);
	}

	[Fact]
	public void FadeCoversTheScreenLoadsThenFadesBackInAndGoes()
	{
		// Alpha rises by deltaTime / 2 a frame, about 0.5 after 1 s, and level 4 loads when it
		// reaches 1. It then falls by deltaTime / 1 until it reaches 0, after which the fader
		// destroys itself.
		AutoFade.LoadLevel(4, 2f, 1f, Color.black);
		Run(1f);
		Color cover = GUI.shown.Single().color;
		Assert.Equal((0f, 0f, 0f, 0.5f), (cover.r, cover.g, cover.b, MathF.Round(cover.a, 1)));
		Run(1.05f);
		Assert.Equal(4, Application.loadedLevel);
		Run(0.5f);
		Assert.Equal(0.5f, GUI.shown.Single().color.a, 1);
		Run(0.6f);
		Assert.Null(Find("AutoFade"));
	}
}
