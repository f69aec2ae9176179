/*
 * Builds game levels, steps frames and checks gameplay: enemy speed and respawn, ship movement,
 * bounds and firing, the HUD, lives with blinking, the end level, contact scripts that explode on
 * their tag, Escape quitting and node cloning. Each test reads positions, renderer flags and
 * static state back after stepping.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShooterTests : Scene
{
	[Fact]
	public void EnemiesCrossAndRespawnAtTheirEdgeAtASpeedInRange()
	{
		Program.Build(2, false);
		Run(Frame);
		GameObject[] enemies = { Find("Enemy"), Find("Enemy1"), Find("Enemy2") };
		var respawns = new int[3];
		// Thirteen seconds outlasts the slowest crossing: at 2 units/s Enemy covers 19 to -5, 24
		// units, in 12 s, so each enemy must respawn at least once.
		for (int frame = 0; frame < 13 * 60; frame++)
		{
			Vector3[] before = enemies.Select(e => e.transform.position).ToArray();
			Run(Frame);
			for (int i = 0; i < 3; i++)
			{
				// Enemy flies left from x 19, Enemy1 and Enemy2 fall from y 8.
				Vector3 now = enemies[i].transform.position;
				float was = i == 0 ? before[i].x : before[i].y, at = i == 0 ? now.x : now.y;
				// Enemies only move left or down, so any rise on the travel axis is a respawn.
				if (at > was)
				{
					respawns[i]++;
					Assert.Equal(i == 0 ? 19f : 8f, at);
					// The band is 0.11 wide, just over one frame's step at the top speed (6 × 1/60
					// = 0.1).
					Assert.InRange(was, -5f, -4.89f);
				}
				else
				{
					Assert.Equal(i == 0 ? before[i].y : before[i].x, i == 0 ? now.y : now.x);
					// Distance per frame divided by 1/60 gives units per second; the 0.01 margins
					// absorb float error around the 2 to 6 range.
					Assert.InRange((was - at) / Frame, 1.99f, 6.01f);
				}
			}
		}
		Assert.All(respawns, n => Assert.True(n > 0));
	}

	[Fact]
	public void ShipMovesWithHorizontalInsideTheBoundsAndFiresFromAboveItself()
	{
		Program.Build(2, false);
		Transform ship = Find("Ship").transform;
		Input.Hold("Horizontal", 1f);
		Run(0.5f);
		Assert.Equal(5f, ship.position.x, 2);
		Run(1f);
		// x 9 is the right bound; holding input for another second leaves the ship there.
		Assert.Equal(9f, ship.position.x);
		Input.Hold("Horizontal", -1f);
		Run(2f);
		// Rounding z to four places lets float drift compare equal to 0; y stays at -4.
		Assert.Equal(new Vector3(-9f, -4f, 0f), ship.position with { z = MathF.Round(ship.position.z, 4) });
		Input.Hold("Horizontal", 0f);
		Input.Press("Fire1");
		Run(Frame);
		// The projectile spawns half the ship's height above its centre.
		Assert.Equal(ship.position + new Vector3(0f, ship.localScale.y / 2f, 0f), Find("Projectile(Clone)").transform.position);
		Assert.True(Find("Projectile(Clone)").GetComponent<EnemyHit>());
	}

	[Fact]
	public void HudShowsScoreAndLivesInYellow()
	{
		Program.Build(2, false);
		Run(Frame);
		Assert.Contains(("Score: 0", Color.yellow), GUI.shown);
		Assert.Contains(("Lives: 4", Color.yellow), GUI.shown);
	}

	[Fact]
	public void EnemyHitTakesALifeExplodesAndBlinksTheShipAndAtNoLifeLoadsTheEnd()
	{
		Program.Build(2, false);
		Run(1f);
		GameObject ship = Find("Ship"), enemy = Find("Enemy");
		Renderer shown = ship.GetComponent<Renderer>();
		// SendMessage calls the ship's trigger handler directly, without a physics step.
		Action hit = () => ship.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
		hit();
		Assert.Equal(3, Player.Lives);
		Assert.Equal(19f, enemy.transform.position.x);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.False(shown.enabled);
		// Hidden at 1.75 s, shown at 2.25 s, hidden at 2.75 s after the hit.
		Run(1.75f);
		Assert.False(shown.enabled);
		Run(0.5f);
		Assert.True(shown.enabled);
		Run(0.5f);
		Assert.False(shown.enabled);
		// A hit while blinking costs no life.
		hit();
		Assert.Equal(3, Player.Lives);
		// Ten blinks end 11.5 s after the hit, with the ship shown and playing.
		Run(9.25f);
		Assert.True(shown.enabled);
		Player.Lives = 1;
		hit();
		Assert.Equal(0, Player.Lives);
		// Level 11 loads between 1.4 and 1.6 s after the last life goes.
		Run(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		Run(0.2f);
		Assert.Equal(11, Application.loadedLevel);
	}

	[Theory]
	[InlineData(typeof(EnemyHit), "OnTriggerEnter", "Enemy")]
	[InlineData(typeof(BumpCar), "OnCollisionEnter", "Enemy")]
	[InlineData(typeof(PlayerHitMe), "OnCollisionEnter", "Player")]
	public void ContactExplodesAndRemovesItselfOnlyOnItsTag(Type script, string message, string tag)
	{
		GameObject explosion = Engine.Prefab(new GameObject("Explosion"));
		var self = new GameObject("Self");
		self.transform.position = new Vector3(1f, 2f, 3f);
		self.transform.rotation = Quaternion.Euler(0f, 0f, 30f);
		((dynamic)self.AddComponent(script)).ExplosionPrefab = explosion;
		// The first contact, tagged Other, must leave no explosion; the second carries the
		// script's tag.
		foreach (string other in new[] { "Other", tag })
		{
			Assert.Null(Find("Explosion(Clone)"));
			Collider collider = new GameObject(other) { tag = other }.AddComponent<Collider>();
			// Trigger handlers take the Collider, collision handlers a Collision wrapping it.
			self.SendMessage(message, message == "OnTriggerEnter" ? collider : new Collision(collider));
			Run(Frame);
		}
		Assert.DoesNotContain(self, Engine.Objects);
		Transform made = Find("Explosion(Clone)").transform;
		Assert.Equal((self.transform.position, self.transform.rotation), (made.position, made.rotation));
	}

	[Fact]
	public void EscapeQuits()
	{
		// At 240 frames a second most frames hold no fixed step of 0.02 s.
		Program.Build(11, false);
		Engine.Frame(1f / 240f);
		Assert.False(Application.quitting);
		Input.Press("Escape");
		Engine.Frame(1f / 240f);
		Assert.True(Application.quitting);
	}

	[Fact]
	public void FlowNodeCloneSharesItsArrays()
	{
		var node = new FlowNode { vertexlinks = new[] { 1, 2 }, water = 0.5f, flowdirection = Vector3.down, isEdge = true };
		// Clone is shallow: a new node sharing the same array instances, with value fields copied.
		FlowNode copy = node.Clone();
		Assert.NotSame(node, copy);
		Assert.Same(node.vertexlinks, copy.vertexlinks);
		Assert.Same(node.vertexlinks_list, copy.vertexlinks_list);
		Assert.Equal((0.5f, Vector3.down, true), (copy.water, copy.flowdirection, copy.isEdge));
	}
}
