/*
 * Builds every game object through Make, so each is active and added to the engine's list as soon
 * as it exists. The order of the constructor matters: Enemy<T> reads the Blood and Bullet prefabs,
 * and the spawner is wired to prefabs and point arrays made before it. Prefabs come from Prefab,
 * or from Enemy<T> followed by SetActive(false). Scripts added here wake only at the first
 * Engine.Step, so every field set in this constructor is in place before any Awake runs.
 */
using UnityEngine;

/// <summary>
/// The scene's part, done in code: makes the game's objects with the real scripts and their inspector
/// fields. Prefabs are kept inactive; there is no art, so sounds and clips are blank, and only the
/// enemies' death sound is given a length, of two seconds.
/// </summary>
public class Scene
{
	public GameObject Player, Soldier, Guard, Bomb, BombLabel, Helicopter, Dust, MainCamera, Controller, Timer, Fps, Zone;
	/// <summary>
	/// Inactive sources for Instantiate; Bullet, Blood and BombEffect must exist before the first
	/// Enemy&lt;T&gt; call, which reads Blood and Bullet.
	/// </summary>
	public GameObject Bullet, Blood, BombEffect, HealthPacket, EnemyPrefab, GuardPrefab;

	public Scene ()
	{
		Bullet = Prefab("Bullet", "Untagged");
		// A trigger of radius 0.1, so a copy fires OnTriggerEnter once its centre comes within 2.1
		// of the player's, whose collider has radius 2.
		Collider shell = Bullet.AddComponent<Collider>();
		shell.isTrigger = true;
		shell.radius = 0.1f;
		Blood = Prefab("Blood", "Untagged");
		Blood.AddComponent<SM_destroyThisTimed>();
		BombEffect = Prefab("BombEffect", "Untagged");
		BombEffect.AddComponent<SM_destroyThisTimed>();
		HealthPacket = Prefab("HealthPacket", "HealthPacket");
		EnemyPrefab = Enemy<EnemyAI>("Enemy", "Enemy", new Vector3(0, 0, 0));
		EnemyPrefab.SetActive(false);
		GuardPrefab = Enemy<enemyAIGuard>("Guard", "guard", new Vector3(0, 0, 0));
		GuardPrefab.SetActive(false);

		Player = Make("Player", "Player", new Vector3(0, 0, -45));
		PlayerHealthScript health = Player.AddComponent<PlayerHealthScript>();
		health.HealthBar = Make("HealthBar", "Untagged", new Vector3(0, 0, 0)).AddComponent<UISlider>();
		health.bloodSplash = Make("BloodSplash", "Untagged", new Vector3(0, 0, 0));
		Player.AddComponent<AudioSource>();
		Player.AddComponent<Collider>().radius = 2;

		Soldier = Enemy<EnemyAI>("Soldier", "Enemy", new Vector3(0, 0, 0));
		// Turned 180 degrees about y, so its forward is (0, 0, -1), towards the player's start at
		// z -45.
		Soldier.transform.rotation = Quaternion.Euler(0, 180, 0);
		Guard = Enemy<enemyAIGuard>("Guard", "guard", new Vector3(30, 0, -10));
		// One clip object serves both prefabs and both scene enemies, so a length changed here
		// changes them all.
		AudioClip death = new AudioClip { name = "Death", length = 2 };
		EnemyPrefab.GetComponent<EnemyAI>().EnemyDeathsound = Soldier.GetComponent<EnemyAI>().EnemyDeathsound = death;
		GuardPrefab.GetComponent<enemyAIGuard>().DeathClip = Guard.GetComponent<enemyAIGuard>().DeathClip = death;
		// At z -10, the straight line from the soldier's gun outlet (0, 1.5, 0) to the player's
		// start (0, 0, -45) is at height about 1.17, well inside this zone's radius of 2.
		Zone = Make("BulletZone", "Untagged", new Vector3(0, 1.5f, -10));
		Zone.AddComponent<Bulletdetect>();
		Collider zone = Zone.AddComponent<Collider>();
		zone.isTrigger = true;
		zone.radius = 2;

		// The bomb's BombCounter is given only BombEffect, so nothing here links it to this label
		// except the tag.
		BombLabel = Make("BombLabel", "BombCounter", new Vector3(0, 0, 0));
		BombLabel.AddComponent<UILabel>();
		Bomb = Make("Bomb", "Untagged", new Vector3(10, 0, -30));
		Bomb.AddComponent<BombCounter>().BombEffect = BombEffect;
		Bomb.AddComponent<AudioSource>();

		// Tagged GameController, so that the GameFinished it sends comes back to it and feeds its lift-off.
		Helicopter = Make("Helicopter", "GameController", new Vector3(-20, 20, 10));
		Dust = Make("Dust", "Untagged", new Vector3(-20, 0, 10));
		Helicopter.AddComponent<ChoperAnimation>().Dust = Dust;
		Helicopter.AddComponent<AudioSource>();
		MainCamera = Make("Main Camera", "MainCamera", new Vector3(0, 2, -50));

		// Tests add receivers of LevelUP and LevelFail to this object; keep the tag as it is
		// spelled.
		Controller = Make("GameController", "gamcontroler", new Vector3(0, 0, 0));
		Controller.AddComponent<enemyCounter>();
		EnemySpwaner spawner = Controller.AddComponent<EnemySpwaner>();
		spawner.Enemy = EnemyPrefab;
		spawner.Guard = GuardPrefab;
		spawner.HealthPacket = HealthPacket;
		spawner.player = Player;
		// Enemy points lie at x 10 to 40 and guard points at x 50 to 80, each pair at z 80 and 90;
		// the health points sit at x 0.
		spawner.Spwanpoint_Level1 = Points("Level1", 10);
		spawner.Spwanpoint_Level2 = Points("Level2", 20);
		spawner.Spwanpoint_Level3 = Points("Level3", 30);
		spawner.Spwanpoint_Level4 = Points("Level4", 40);
		spawner.SpwanGuards_level1 = Points("Guards1", 50);
		spawner.SpwanGuards_level2 = Points("Guards2", 60);
		spawner.SpwanGuards_level3 = Points("Guards3", 70);
		spawner.SpwanGuards_level4 = Points("Guards4", 80);
		spawner.HealthpacketPosition = Points("Health", 0);

		Timer = Make("Timer", "Untagged", new Vector3(0, 0, 0));
		// The label is the UILabel on the same Timer object.
		Timer.AddComponent<TimeCounter>().label = Timer.AddComponent<UILabel>();
		Fps = Make("FPS", "Untagged", new Vector3(0, 0, 0));
		Fps.AddComponent<GUIText>();
		Fps.AddComponent<FPS>();
	}

	static GameObject Make (string name, string tag, Vector3 position)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = position;
		return made;
	}

	static GameObject Prefab (string name, string tag)
	{
		GameObject prefab = Make(name, tag, new Vector3(0, 0, 0));
		prefab.SetActive(false);
		return prefab;
	}

	// Two points each, far out and turned differently.
	static GameObject[] Points (string name, float x)
	{
		GameObject[] points = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// For Points("Level1", 10), point 0 is at (10, 0, 80) turned 10 degrees and point 1 is
			// at (10, 0, 90) turned 100.
			points[i] = Make(name + " " + i, "Untagged", new Vector3(x, 0, 80 + 10 * i));
			points[i].transform.rotation = Quaternion.Euler(0, x + 90 * i, 0);
		}
		return points;
	}

	/// <summary>
	/// An instance method because it reads the Blood and Bullet fields. T is added first, so it
	/// comes before ApllyDamage and the rest in the component list.
	/// </summary>
	GameObject Enemy<T> (string name, string tag, Vector3 position) where T : MonoBehaviour, new()
	{
		GameObject enemy = Make(name, tag, position);
		enemy.AddComponent<T>();
		ApllyDamage damage = enemy.AddComponent<ApllyDamage>();
		damage.Starting_health = 100;
		damage.BloodPrefabe = Blood;
		enemyShooting shooting = enemy.AddComponent<enemyShooting>();
		// A separate object that nothing moves with the enemy. Instantiate's member-wise copy
		// keeps this reference, so copies of the prefabs share the outlet made for the prefab at
		// (0, 1.5, 0).
		shooting.GunOutLet = Make(name + " GunOutLet", "Untagged", position + new Vector3(0, 1.5f, 0));
		shooting.PorjectilePrefabe = Bullet;
		enemy.AddComponent<enemycahsing>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<Animation>();
		// The engine moves the enemy by this velocity every frame; it starts at zero.
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<Collider>().radius = 1;
		return enemy;
	}
}
