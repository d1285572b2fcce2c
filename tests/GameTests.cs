/*
 * Runs the example's scene frame by frame with Engine.Step and checks what the game scripts leave
 * behind: public fields, the UI components' text and values, tags, playing clips and whether
 * objects still exist. The constructor resets the engine and builds a new scene for each test.
 * Scripts wake only on the first Step, so tests that send messages or depend on Awake step once
 * first. Run turns seconds into whole 0.02-second frames, and many checks bracket an event between
 * one time just before it and one just after.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the real scripts in the example's scene, with "gameSound" on as the options set it.
public class GameTests
{
	readonly Scene scene;
	readonly PlayerHealthScript health;

	public GameTests ()
	{
		// Must come first: the Scene constructor adds its objects to the engine's static lists,
		// which Clear empties, and without it the previous test's objects and time would remain.
		Engine.Clear();
		// Set after Clear, since Clear also empties the prefs.
		PlayerPrefs.SetInt("gameSound", 1);
		scene = new Scene();
		health = scene.Player.GetComponent<PlayerHealthScript>();
	}

	static void Run (float seconds)
	{
		// Rounded, so that a quotient landing just under a whole number in float arithmetic still
		// gives that number of frames.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Engine.Step(0.02f);
	}

	static GameObject[] Copies (string name)
	{
		// Copies keep the source's tag, so clones of the Untagged prefabs are found here by their
		// "(Clone)" names.
		return GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name == name).ToArray();
	}

	static void Near (Vector3 expected, Vector3 actual)
	{
		// Vector3 == allows only 0.00001, so positions reached by movement frame by frame are
		// compared to within 0.01.
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	[Fact]
	public void DestroyThisTimedRemovesItsObjectAfterDestroyTime ()
	{
		GameObject blood = (GameObject)UnityEngine.Object.Instantiate(scene.Blood, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
		// The copy wakes on the first Step; 4.9 and 5.1 seconds bracket its removal.
		Run(4.9f);
		Assert.True(blood);
		Run(0.2f);
		Assert.False(blood);
	}

	[Theory]
	[InlineData(0.02f, "50.00 FPS", 0f, 1f)]
	[InlineData(0.04f, "25.00 FPS", 1f, 1f)]
	[InlineData(0.2f, "5.00 FPS", 1f, 0f)]
	public void FpsShowsTheMeanRateColouredByThreshold (float frame, string text, float red, float green)
	{
		// 5 / frame steps make five simulated seconds: 250 steps at 0.02, 125 at 0.04, 25 at 0.2.
		for (int i = 0; i < 5 / frame; i++)
			Engine.Step(frame);
		GUIText shown = scene.Fps.GetComponent<GUIText>();
		Assert.Equal(text, shown.text);
		// Green at 50, yellow at 25 and red at 5 frames a second, with yellow as (1, 1, 0).
		Assert.Equal(new Color(red, green, 0, 1), shown.material.color);
		// An FPS with no GUIText beside it turns itself off once it wakes on the next Step.
		FPS bare = new GameObject("Bare").AddComponent<FPS>();
		Engine.Step(frame);
		Assert.False(bare.enabled);
	}

	[Fact]
	public void EnemyBulletTakesTenHealthOrIsGoneAfterFourSeconds ()
	{
		health.currentHealth = 50;
		// Twenty in front of the soldier at the origin, within its firing range, so its first
		// bullet exists after one Step.
		scene.Player.transform.position = new Vector3(0, 0, -20);
		Engine.Step(0.02f);
		GameObject bullet = scene.Soldier.GetComponent<enemyShooting>().pro;
		Assert.True(bullet);
		Run(0.4f);
		Assert.False(bullet);
		Assert.Equal(40, health.currentHealth);
		// The bar shows health out of 90: 40 / 90 is about 0.444.
		Assert.Equal(40 / 90f, health.HealthBar.sliderValue, 4);

		enemyShooting shooting = scene.Guard.GetComponent<enemyShooting>();
		// A target with no collider, so the guard's bullet never triggers and lives out its four
		// seconds.
		shooting.target = new GameObject("Nothing");
		shooting.BulletFire();
		Run(3.9f);
		Assert.True(shooting.pro);
		Run(0.2f);
		Assert.False(shooting.pro);
	}

	[Fact]
	public void SoldierWalksPointsOrFiresByDistance ()
	{
		Transform soldier = scene.Soldier.transform, player = scene.Player.transform;
		Animation clips = scene.Soldier.GetComponent<Animation>();
		Run(1);
		// The soldier starts turned towards -z, so its first second of walking takes it to z -0.4.
		Assert.True(clips.IsPlaying("Walking"));
		Near(new Vector3(0, 0, -0.4f), soldier.position);
		Run(15);
		Near(new Vector3(-1, 0, 0), soldier.forward);

		// Thirty behind the soldier is close enough to point but too far to shoot; at 20 it turns
		// to the player and fires.
		player.position = soldier.position + new Vector3(0, 0, -30);
		Run(0.1f);
		Assert.True(clips.IsPlaying("Pointing_standing"));
		Assert.False(scene.Soldier.GetComponent<EnemyAI>().shoot);

		player.position = soldier.position + new Vector3(0, 0, -20);
		Run(0.1f);
		Near(new Vector3(0, 0, -1), soldier.forward);
		Assert.True(clips.IsPlaying("Fire_squat"));
		Run(2.4f);
		// Two bullets of 10 have landed in the 2.5 seconds since firing began: 100 - 20 = 80.
		Assert.Equal(80, health.currentHealth);
	}

	[Fact]
	public void GuardFiresSeesThePlayerAndKneelsToReload ()
	{
		Transform guard = scene.Guard.transform;
		enemyAIGuard ai = scene.Guard.GetComponent<enemyAIGuard>();
		Animation clips = scene.Guard.GetComponent<Animation>();
		// The guard stands at (30, 0, -10), and the player is put 20 in front of it along -z.
		scene.Player.transform.position = guard.position + new Vector3(0, 0, -20);
		Run(0.1f);
		Near(new Vector3(0, 0, -1), guard.forward);
		Assert.True(clips.IsPlaying("Fire_standing"));
		Assert.True(ai.rayshoot);

		// A collider of radius 2 halfway between them, which the guard's ray meets before it
		// reaches the player.
		GameObject wall = new GameObject("Wall");
		wall.transform.position = guard.position + new Vector3(0, 0, -10);
		wall.AddComponent<Collider>().radius = 2;
		Run(0.1f);
		Assert.False(ai.rayshoot);

		// After about ten seconds of firing the guard kneels to reload, and it fires again two
		// seconds later.
		Run(9.9f);
		Assert.True(clips.IsPlaying("Reload_squat"));
		Run(2);
		Assert.True(clips.IsPlaying("Fire_standing"));
	}

	[Fact]
	public void DamageBleedsAndKillsEnemiesWhoseBodiesAreRemoved ()
	{
		LevelReceiver controller = scene.Controller.AddComponent<LevelReceiver>();
		// One Step wakes the added receiver and every scene script before any damage is sent.
		Engine.Step(0.02f);
		ApllyDamage soldier = scene.Soldier.GetComponent<ApllyDamage>();
		int killed = EnemyAI.Enemykilled;
		// 100 - 40 = 60, with one blood copy per hit; the next 60 brings health to 0 and kills.
		scene.Soldier.SendMessage("ApplyDamage", 40);
		Assert.Equal(60, soldier.currentHealth);
		Assert.False(soldier.Isdead);
		Assert.Single(Copies("Blood(Clone)"));
		scene.Soldier.SendMessage("ApplyDamage", 60);
		Assert.True(soldier.Isdead);
		Assert.Equal(2, Copies("Blood(Clone)").Length);
		// The death clip, the "killed" tag and the counter change only on the next frame.
		Engine.Step(0.02f);
		Assert.True(scene.Soldier.GetComponent<Animation>().IsPlaying("Daying_on_belt"));
		Assert.Equal("killed", scene.Soldier.tag);
		Assert.Equal(killed + 1, EnemyAI.Enemykilled);
		// The body stays for its one-second death animation and two-second death sound.
		Run(1.9f);
		Assert.True(scene.Soldier);
		Run(0.2f);
		Assert.False(scene.Soldier);

		Assert.False(controller.levelUp);
		scene.Guard.SendMessage("ApplyDamage", 100);
		Run(2.1f);
		Assert.False(scene.Guard);
		Assert.Equal(killed + 1, EnemyAI.Enemykilled);
		Assert.True(controller.levelUp);
	}

	/// <summary>
	/// Records messages sent to the controller by name; Engine finds non-public methods, so these
	/// need not be public.
	/// </summary>
	class LevelReceiver : MonoBehaviour
	{
		public bool failed, levelUp;

		void LevelUP ()
		{
			levelUp = true;
		}

		void LevelFail ()
		{
			failed = true;
		}
	}

	[Fact]
	public void PlayerHealthFailsTheLevelAtZeroHealsUnderNinetyAndSoundsSteps ()
	{
		LevelReceiver controller = scene.Controller.AddComponent<LevelReceiver>();
		Engine.Step(0.02f);
		AudioSource steps = scene.Player.GetComponent<AudioSource>();
		// Each frame moves the player 0.1 and keeps the step sound on; 0.3 seconds without moving
		// stop it.
		for (int i = 0; i < 25; i++)
		{
			scene.Player.transform.Translate(new Vector3(0, 0, 0.1f));
			Engine.Step(0.02f);
			Assert.True(steps.isPlaying);
		}
		Run(0.3f);
		Assert.False(steps.isPlaying);

		// At 100 a health packet adds nothing; after 15 damage, 85 is under 90, so it adds 20,
		// reaching 105, which is above 100.
		health.getHealth(20);
		Assert.Equal(100, health.currentHealth);
		scene.Player.SendMessage("ApplyDamage", 15f);
		health.getHealth(20);
		Assert.Equal(105, health.currentHealth);
		scene.Player.SendMessage("ApplyDamage", 60f);
		// 105 - 60 = 45, half of the bar's 90.
		Assert.Equal(45 / 90f, health.HealthBar.sliderValue, 4);
		Assert.False(health.PlayerIsDead);
		Assert.False(controller.failed);
		// The last 45 brings health to 0: the player dies, LevelFail is sent and the prefs key
		// below is set.
		scene.Player.SendMessage("ApplyDamage", 45f);
		Assert.True(health.PlayerIsDead);
		Assert.True(controller.failed);
		// The key ends with a space and must be matched as spelled.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelFailed "));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void BombCountsDownThenExplodesOnce (int gameSound)
	{
		// Set before the first Step, so the bomb's scripts see it when they wake.
		PlayerPrefs.SetInt("gameSound", gameSound);
		UILabel label = scene.BombLabel.GetComponent<UILabel>();
		Run(0.5f);
		// Checks fall at 0.5, 1.5, 2.5, 3.5 and 4.5 seconds, halfway between changes of the label,
		// giving 5 down to 1; Run(1) comes after each check.
		for (int left = 5; left > 0; left--, Run(1))
			Assert.Equal("Counter=" + left, label.text);
		Assert.Equal("", label.text);
		Assert.Equal(gameSound == 1, scene.Bomb.GetComponent<AudioSource>().isPlaying);
		Run(0.9f);
		Assert.True(scene.Bomb);
		Assert.Single(Copies("BombEffect(Clone)"));
		Run(0.2f);
		Assert.False(scene.Bomb);
	}

	[Fact]
	public void HelicopterSoundFollowsTheOptionAndItLiftsOffWhenTheGameIsFinished ()
	{
		AudioSource rotor = scene.Helicopter.GetComponent<AudioSource>();
		Engine.Step(0.02f);
		// The rotor sound follows gameSound every frame and stops on the frame after it turns 0.
		Assert.True(rotor.isPlaying);
		PlayerPrefs.SetInt("gameSound", 0);
		Engine.Step(0.02f);
		Assert.False(rotor.isPlaying);

		scene.Helicopter.SendMessage("GameFinished");
		Run(4.9f);
		// Lifting off from y 20, it is about 10 higher after 4.9 seconds and has turned; the dust
		// is removed just after 5 seconds.
		Assert.InRange(scene.Helicopter.transform.position.y, 29.5f, 30f);
		Assert.NotEqual(Quaternion.Euler(0, 0, 0), scene.Helicopter.transform.rotation);
		Assert.True(scene.Dust);
		Run(0.2f);
		Assert.False(scene.Dust);
	}

	[Fact]
	public void SpawnerCopiesEachPrefabAtTheChosenPoint ()
	{
		EnemySpwaner spawner = scene.Controller.GetComponent<EnemySpwaner>();
		// Each spawn method with its point array and the tag its copy carries.
		var spawns = new (Action<int> spawn, GameObject[] points, string tag)[] {
			(spawner.SpwanLevel1, spawner.Spwanpoint_Level1, "Enemy"), (spawner.SpwanLevel2, spawner.Spwanpoint_Level2, "Enemy"),
			(spawner.SpwanLevel3, spawner.Spwanpoint_Level3, "Enemy"), (spawner.SpwanLevel4, spawner.Spwanpoint_Level4, "Enemy"),
			(spawner.SpwanGuardLevell, spawner.SpwanGuards_level1, "guard"), (spawner.SpwanGuardLevel2, spawner.SpwanGuards_level2, "guard"),
			(spawner.SpwanGuardLevel3, spawner.SpwanGuards_level3, "guard"), (spawner.SpwanGuardLevel4, spawner.SpwanGuards_level4, "guard"),
			(spawner.SpwanHealth, spawner.HealthpacketPosition, "HealthPacket") };
		foreach (var (spawn, points, tag) in spawns)
		{
			// Index 1 picks the second of the two points Scene.Points makes; index 2 is out of
			// range.
			spawn(1);
			GameObject made = GameObject.FindGameObjectsWithTag(tag).Last();
			Assert.EndsWith("(Clone)", made.name);
			// Vector3 values are equal within 0.00001, while Quaternion values are compared field
			// by field, exactly, through ValueType.Equals.
			Assert.Equal(points[1].transform.position, made.transform.position);
			Assert.Equal(points[1].transform.rotation, made.transform.rotation);
		}
		Assert.Throws<IndexOutOfRangeException>(() => spawner.SpwanLevel1(2));
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsSinceAwake ()
	{
		// 75 seconds make 1 minute 15; the half second does not show.
		Run(75.5f);
		Assert.Equal("01:15", scene.Timer.GetComponent<UILabel>().text);
	}

	[Fact]
	public void BulletZoneIsSetOnlyByABulletClone ()
	{
		Bulletdetect zone = scene.Zone.GetComponent<Bulletdetect>();
		// Named Bullet and placed at the zone's centre, but not a copy, so the zone stays unset;
		// only the "Bullet(Clone)" made by Instantiate sets it.
		GameObject other = new GameObject("Bullet");
		other.transform.position = scene.Zone.transform.position;
		other.AddComponent<Collider>();
		Engine.Step(0.02f);
		Assert.False(zone.ShootOnDistantFire);
		UnityEngine.Object.Instantiate(scene.Bullet, scene.Zone.transform.position, Quaternion.Euler(0, 0, 0));
		Engine.Step(0.02f);
		Assert.True(zone.ShootOnDistantFire);
	}
}
