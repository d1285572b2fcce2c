using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene and runs it at 50 frames a simulated second for 40 seconds, doing
/// what the player and the rest of the game would, and prints what a player would see.
/// </summary>
public static class Program
{
	static readonly string[] Clips = { "Walking", "Pointing_standing", "Fire_squat", "Fire_standing", "Reload_squat", "Daying_on_belt" };

	public static void Main ()
	{
		// As the game's options would.
		PlayerPrefs.SetInt("gameSound", 1);
		Scene scene = new Scene();
		PlayerHealthScript health = scene.Player.GetComponent<PlayerHealthScript>();
		EnemyAI soldierAI = scene.Soldier.GetComponent<EnemyAI>();
		enemyAIGuard guardAI = scene.Guard.GetComponent<enemyAIGuard>();
		ApllyDamage soldier = scene.Soldier.GetComponent<ApllyDamage>();
		EnemySpwaner spawner = scene.Controller.GetComponent<EnemySpwaner>();
		Transform walker = scene.Player.transform;
		float health0 = health.currentHealth;
		bool hinted = false, soldierDead = false, removed = false, exploded = false;
		for (int frame = 1; frame <= 2000; frame++)
		{
			float t = frame * 0.02f, distance = Vector3.Distance(walker.position, scene.Soldier.transform.position);
			// The user walks up to the soldier and, once it is dead, on towards the guard.
			if (t > 2 && !soldier.Isdead && distance > 20)
				walker.Translate(Vector3.forward * 3 * 0.02f);
			else if (t > 30 && soldier.Isdead && walker.position.x < 6)
				walker.Translate(new Vector3(3 * 0.02f, 0, 0));
			// The player's weapon: a shot a second at the soldier within 25.
			if (frame % 50 == 0 && distance < 25 && !soldier.Isdead)
				scene.Soldier.SendMessage("ApplyDamage", 20);
			// The level's controller and the end of the level.
			if (frame == 150)
				spawner.SpwanLevel1(0);
			if (frame == 300)
				spawner.SpwanHealth(1);
			if (frame == 1600)
				scene.Helicopter.SendMessage("GameFinished");
			Engine.Step(0.02f);

			if (frame == 150 || frame == 300)
			{
				GameObject made = GameObject.FindGameObjectsWithTag(frame == 150 ? "Enemy" : "HealthPacket").Last();
				Console.WriteLine("{0,5:F2}s  spawned {1} at {2}", t, made.name, made.transform.position);
			}
			if (health.currentHealth != health0)
				Console.WriteLine("{0,5:F2}s  a shot lands: player health {1}, bar {2:F2}", t, health.currentHealth, health.HealthBar.sliderValue);
			health0 = health.currentHealth;
			Happens(ref exploded, scene.Bomb.GetComponent<AudioSource>().isPlaying, t, "the bomb explodes");
			Happens(ref soldierDead, soldier.Isdead, t, "the soldier dies, enemies killed: " + EnemyAI.Enemykilled);
			Happens(ref removed, !scene.Soldier, t, "the soldier's body is removed");
			Happens(ref hinted, GUI.boxes.Count > 0, t, "hint box: " + GUI.boxes.FirstOrDefault());
			if (frame % 50 == 0)
				Console.WriteLine("{0,5:F2}s  timer {1}  bomb \"{2}\"  player {3} bar {4:F2}  soldier {5} shoot={6}  guard {7} shoot={8}  {9}  helicopter y={10:F1}",
					t, scene.Timer.GetComponent<UILabel>().text, scene.BombLabel.GetComponent<UILabel>().text, health.currentHealth,
					health.HealthBar.sliderValue, Clip(scene.Soldier), soldierAI.shoot, Clip(scene.Guard), guardAI.shoot,
					scene.Fps.GetComponent<GUIText>().text, scene.Helicopter.transform.position.y);
		}
	}

	// Prints the line in the frame where what it tells of begins.
	static void Happens (ref bool before, bool now, float t, string line)
	{
		if (now && !before)
			Console.WriteLine("{0,5:F2}s  {1}", t, line);
		before = now;
	}

	static string Clip (GameObject enemy)
	{
		if (!enemy)
			return "removed";
		return Clips.FirstOrDefault(enemy.GetComponent<Animation>().IsPlaying) ?? "-";
	}
}
