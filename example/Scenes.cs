/*
 * Registers two builders that Application.LoadLevel calls by name; each creates its objects, adds
 * components and sets their fields. Objects made with prefab: true stay out of the scene and serve
 * only as templates for Instantiate. Creation order is scene order, which fixes the order of each
 * frame's calls and of FindGameObjectsWithTag results. In level3 the camera keeps the default
 * origin and identity rotation, so it looks along +z toward the targets.
 */
using UnityEngine;

// Builds in code the scenes that Unity would load from the project's scene files, each object wired
// as in the inspector.
public static class Scenes {
	/// <summary>
	/// Assigning by key replaces an earlier entry, so calling this again just rewrites the same
	/// two.
	/// </summary>
	public static void Register() {
		PlayerLoop.scenes["menu"] = BuildMenu;
		PlayerLoop.scenes["level3"] = BuildLevel3;
	}

	static void BuildMenu() {
		GameObject camera = new GameObject("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Menu>();
	}

	static void BuildLevel3() {
		new GameObject("HUD", "HUD").AddComponent<guiHud>();
		GameObject spark = new GameObject("spark", prefab: true);
		GameObject explosion = new GameObject("explosion", prefab: true);
		GameObject missile = new GameObject("missile", prefab: true);
		missile.AddComponent<Collider>();
		HomingMissile homing = missile.AddComponent<HomingMissile>();
		// Fields set on this prefab's components carry into each copy, because Instantiate clones
		// every component memberwise; expl in a copy still refers to the explosion prefab.
		homing.speed = 10;
		homing.turn = 3;
		homing.upTime = 1;
		homing.topSpeed = 60;
		homing.damage = 30;
		homing.expl = explosion;

		GameObject camera = new GameObject("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		GunClass gun = camera.AddComponent<GunClass>();
		gun.rateOfFire = 0.1f;
		gun.damage = 10;
		gun.magazineSize = 30;
		gun.reloadTime = 2;
		gun.spark = spark;
		gun.gunFlash = Shown("gunFlash", new Vector3(-0.5f, -0.5f, 1));
		gun.gunFlash2 = Shown("gunFlash2", new Vector3(0.5f, -0.5f, 1));
		gun.gunLight = gun.gunFlash.AddComponent<Light>();
		gun.gunLight2 = gun.gunFlash2.AddComponent<Light>();
		LaserGunClass laser = camera.AddComponent<LaserGunClass>();
		laser.fuelSize = 300;
		laser.damage = 2;
		laser.spark = spark;
		laser.gunLight = new GameObject("laserLight").AddComponent<Light>();
		laser.partOne = Shown("beam1", new Vector3(0, -0.5f, 1)).AddComponent<ParticleSystem>();
		laser.partTwo = Shown("beam2", new Vector3(0, -0.5f, 2)).AddComponent<ParticleSystem>();
		laser.partThree = Shown("beam3", new Vector3(0, -0.5f, 3)).AddComponent<ParticleSystem>();
		camera.AddComponent<TargetAcquisition>();
		camera.AddComponent<CreateMissile>().Missile = missile;
		gunShooting practice = camera.AddComponent<gunShooting>();
		practice.camerA = camera;
		practice.line = new GameObject("tracer").AddComponent<LineRenderer>();

		// Body boxes span 2 units about their centres, so target1's box covers z 59 to 61,
		// straight ahead of the camera.
		Body("target1", "targets", new Vector3(0, 0, 60), explosion).AddComponent<hitBox>().part = "head";
		Body("target2", "targets", new Vector3(-15, 0, 50), explosion).AddComponent<hitBox>().part = "chest";
		GameObject patrol = Body("target3", "targets", new Vector3(15, 0, 50), explosion);
		patrol.AddComponent<hitBox>().part = "rightArm";
		patrol.AddComponent<Move>();
		// Tagged "target", not "targets", so FindGameObjectsWithTag("targets") leaves it out; its
		// box spans z 19 to 21, the nearest box on the camera's forward ray.
		Body("dummy", "target", new Vector3(0, 0, 20), explosion);

		GameObject character = new GameObject("character");
		character.transform.position = new Vector3(-5, -2, 30);
		character.AddComponent<Animation>().clip = "Idle";
		character.AddComponent<AnimationTest>();
	}

	static GameObject Shown(string name, Vector3 position) {
		GameObject o = new GameObject(name);
		o.transform.position = position;
		o.AddComponent<Renderer>();
		return o;
	}

	static GameObject Body(string name, string tag, Vector3 position, GameObject explosion) {
		GameObject o = Shown(name, position);
		o.tag = tag;
		o.AddComponent<Collider>().size = new Vector3(2, 2, 2);
		o.AddComponent<Enemy>().explosion = explosion;
		return o;
	}
}
