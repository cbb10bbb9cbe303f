/*
 * Each test calls Load, which registers the example's builders and rebuilds one scene. It then
 * runs frames with PlayerLoop.Run or Click and checks script fields, scene objects and the GUI
 * lines of the last frame. Sixty frames make one second, as deltaTime is 1/60, and Time.time is
 * never reset, so timings count frames from each call. Run releases all keys first, so
 * Input.GetKeyDown sees its keys as new only in its first frame.
 */
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads one of the example's scenes and runs frames with keys held, as the example does.
public class ScriptTests {
	static void Load(string level) {
		Scenes.Register();
		Application.LoadLevel(level);
	}

	/// <summary>
	/// Searches the scene only, so Find&lt;HomingMissile&gt; gets a launched copy rather than the
	/// prefab; First throws when no object has a T.
	/// </summary>
	static T Find<T>() where T : Component => PlayerLoop.scene.Select(o => o.GetComponent<T>()).First(c => c != null);
	static guiHud Hud => Find<guiHud>();
	/// <summary>
	/// In scene order these are target1, target2 and target3; the dummy, tagged "target", is not
	/// among them.
	/// </summary>
	static GameObject[] Targets => GameObject.FindGameObjectsWithTag("targets");
	static int Count(string name) => PlayerLoop.scene.Count(o => o.name == name);
	/// <summary>
	/// A prefix match, so a line can be checked without the colour that GUI.Show appends to every
	/// line.
	/// </summary>
	static bool Shows(string line) => PlayerLoop.screen.Any(s => s.StartsWith(line));

	[Fact]
	public void MenuShowsLogoAndButtonsAndStartLoadsLevel3() {
		Load("menu");
		PlayerLoop.Run(1);
		Assert.True(Shows("Box logo"));
		Assert.True(Shows("Button \"Start\"") && Shows("Button \"Instructions\"") && Shows("Button \"Exit\""));
		// After these two clicks no object tagged HUD exists, so neither of them built level3.
		PlayerLoop.Click("Instructions");
		PlayerLoop.Click("Exit");
		Assert.Null(GameObject.FindGameObjectWithTag("HUD"));
		PlayerLoop.Click("Start");
		Assert.NotNull(GameObject.FindGameObjectWithTag("HUD"));
	}

	[Fact]
	public void HudShowsBodyCrosshairGunsTargetsAndTargetBoxWhileInView() {
		Load("level3");
		PlayerLoop.Run(1);
		foreach (string part in new[] { "greyground", "headgreen", "chestgreen", "rightarmgreen", "leftarmgreen", "rightleggreen", "leftleggreen" })
			Assert.True(Shows($"DrawTexture {part} (0, 576, 204, 192)"));
		Assert.True(Shows("DrawTexture chestgreen (0, 576, 204, 192) RGBA(0, 1, 0, 1)"));
		Assert.True(Shows("DrawTexture CrossHair (496, 368, 32, 32)"));
		Assert.True(Shows("Label \"Machine : 30\""));
		Assert.True(Shows("Label \"Lazer\""));
		Assert.True(Shows("HorizontalScrollbar value 0 size 300 range 0 to 300"));
		Assert.True(Shows("Label \"Targets: 3\""));
		// Target1 lies straight ahead, so WorldToScreenPoint gives the screen centre: 499.5 + 12.5
		// = 512 and 371.5 + 12.5 = 384 centre the 25-pixel box.
		Assert.True(Shows("DrawTexture targetBox (499.5, 371.5, 25, 25)"));
		Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
		PlayerLoop.Run(1);
		Assert.False(Shows("DrawTexture targetBox"));
	}

	[Fact]
	public void MachineGunShotDamagesTheHitBoxLeavesSparksAndFlashesForAFrame() {
		Load("level3");
		PlayerLoop.Run(1, KeyCode.Mouse0);
		GunClass gun = Find<GunClass>();
		Assert.Equal(29, Hud.gunBulletCount);
		Assert.Equal(70, Targets[0].GetComponent<hitBox>().life);
		Assert.Equal(1, Count("spark(Clone)"));
		Assert.True(gun.gunFlash.renderer.enabled && gun.gunFlash2.renderer.enabled);
		Assert.Equal(1, gun.gunLight.intensity);
		PlayerLoop.Run(2);
		Assert.False(gun.gunFlash.renderer.enabled);
		Assert.Equal(0, gun.gunLight2.intensity);
	}

	[Fact]
	public void MagazineFiresAtRateOfFireEmptiesAndRefillsAfterReloadTime() {
		Load("level3");
		// Sixty frames are one second; 30 - 20 = 10 shots matches one every rateOfFire of 0.1 s.
		PlayerLoop.Run(60, KeyCode.Mouse0);
		Assert.Equal(20, Hud.gunBulletCount);
		PlayerLoop.Run(150, KeyCode.Mouse0);
		Assert.Equal(0, Hud.gunBulletCount);
		// Still empty 60 frames after release and full 120 frames after, which brackets the
		// reloadTime of 2 s.
		PlayerLoop.Run(60);
		Assert.Equal(0, Hud.gunBulletCount);
		PlayerLoop.Run(60);
		Assert.Equal(30, Hud.gunBulletCount);
	}

	[Fact]
	public void LaserBurnsFuelDamagesTheHitBoxAndShowsTheBeam() {
		Load("level3");
		// Fuel drops by one a frame while Mouse1 is held: 300 - 10 = 290.
		PlayerLoop.Run(10, KeyCode.Mouse1);
		LaserGunClass laser = Find<LaserGunClass>();
		Assert.Equal(290, Hud.currentLazerCount);
		Assert.Equal(60, Targets[0].GetComponent<hitBox>().life);
		Assert.True(laser.partOne.renderer.enabled && laser.partThree.renderer.enabled);
		Assert.Equal(1, laser.gunLight.intensity);
		PlayerLoop.Run(1);
		Assert.Equal(291, Hud.currentLazerCount);
		Assert.False(laser.partTwo.renderer.enabled);
		Assert.Equal(0, laser.gunLight.intensity);
	}

	[Fact]
	public void LaserRunsDryThenRechargesOnlyUpToFuelSize() {
		Load("level3");
		PlayerLoop.Run(300, KeyCode.Mouse1);
		Assert.Equal(0, Hud.currentLazerCount);
		PlayerLoop.Run(1, KeyCode.Mouse1);
		Assert.Equal(1, Hud.currentLazerCount);
		Assert.False(Find<LaserGunClass>().partOne.renderer.enabled);
		PlayerLoop.Run(400);
		Assert.Equal(300, Hud.currentLazerCount);
	}

	[Fact]
	public void TabMovesToTheNextTargetAndWrapsToTheFirst() {
		Load("level3");
		PlayerLoop.Run(1);
		GameObject[] targets = Targets;
		Assert.Same(targets[0], Hud.currentTarget);
		// Tab held for three frames moves the target one step only, as Tab is newly down only in
		// this Run's first frame.
		PlayerLoop.Run(3, KeyCode.Tab);
		Assert.Same(targets[1], Hud.currentTarget);
		PlayerLoop.Run(1, KeyCode.Tab);
		Assert.Same(targets[2], Hud.currentTarget);
		PlayerLoop.Run(1, KeyCode.Tab);
		Assert.Same(targets[0], Hud.currentTarget);

		// No targets at start, then some appear: Tab takes one of them.
		Load("level3");
		targets = Targets;
		foreach (GameObject target in targets) target.tag = "Untagged";
		PlayerLoop.Run(1);
		foreach (GameObject target in targets) target.tag = "targets";
		PlayerLoop.Run(1, KeyCode.Tab);
		Assert.Contains(Hud.currentTarget, targets);
	}

	[Fact]
	public void ELaunchesOneMissileFromTheCameraAPress() {
		Load("level3");
		PlayerLoop.Run(1, KeyCode.E);
		Assert.Equal(new Vector3(0, 0, 0), Find<HomingMissile>().transform.position);
		// This Run's first frame is a new press of E, hence a second missile.
		PlayerLoop.Run(5, KeyCode.E);
		Assert.Equal(2, Count("missile(Clone)"));
	}

	[Fact]
	public void EWithTheTargetGoneLaunchesNothing() {
		Load("level3");
		PlayerLoop.Run(1);
		// 60 is the total damage that ends a target in the colour test below; a frame passes
		// before E is pressed.
		Hud.currentTarget.GetComponent<Enemy>().damage(60);
		PlayerLoop.Run(1);
		PlayerLoop.Run(1, KeyCode.E);
		Assert.Equal(0, Count("missile(Clone)"));
		Assert.False(Shows("DrawTexture targetBox"));
	}

	[Fact]
	public void MissileClimbsThenHomesSpeedsUpAndStrikesItsTarget() {
		Load("level3");
		PlayerLoop.Run(1, KeyCode.E);
		HomingMissile missile = Find<HomingMissile>();
		PlayerLoop.Run(60);
		Assert.True(missile.transform.position.y > 5 && missile.speed == 10);
		PlayerLoop.Run(60);
		Assert.True(missile.speed > 20);
		PlayerLoop.Run(180);
		Assert.True(missile == null);
		// Targets start at 60, as the colour test shows, and one missile's damage of 30 leaves 30.
		Assert.Equal(30, Targets[0].GetComponent<Enemy>().life);
		Assert.Equal(1, Count("explosion(Clone)"));
	}

	[Fact]
	public void MissileTakesTheNearestTargetWhenItsOwnIsGoneAndExplodesInPlaceWithNone() {
		Load("level3");
		PlayerLoop.Run(1, KeyCode.E);
		HomingMissile missile = Find<HomingMissile>();
		PlayerLoop.Run(70);
		GameObject[] targets = Targets;
		// The missile ends up 15 from target3, sqrt(25 + 100 + 100), and about 37.7 from target2,
		// so target3 is the nearest once target1 goes.
		missile.transform.position = targets[2].transform.position + new Vector3(5, 10, -10);
		// Destroy only queues the object; it leaves the scene at the end of the next frame.
		GameObject.Destroy(targets[0]);
		PlayerLoop.Run(2);
		Assert.Same(targets[2], missile.currentTarget);
		GameObject.Destroy(targets[1]);
		GameObject.Destroy(targets[2]);
		PlayerLoop.Run(1);
		Vector3 place = missile.transform.position;
		PlayerLoop.Run(1);
		Assert.True(missile == null);
		Assert.Equal(place, PlayerLoop.scene.Single(o => o.name == "explosion(Clone)").transform.position);
	}

	[Fact]
	public void EnemyTurnsYellowUnder40RedUnder20AndExplodesAt0() {
		Load("level3");
		PlayerLoop.Run(1);
		GameObject target = Targets[0];
		Enemy enemy = target.GetComponent<Enemy>();
		// Life starts at 60: at 40 it stays white, 39 turns yellow, 20 stays yellow, 19 turns red
		// and 0 explodes.
		enemy.damage(20);
		Assert.Equal(Color.white, target.renderer.material.color);
		enemy.damage(1);
		Assert.Equal(new Color(1, 1, 0, 1), target.renderer.material.color);
		enemy.damage(19);
		Assert.Equal(new Color(1, 1, 0, 1), target.renderer.material.color);
		enemy.damage(1);
		Assert.Equal(Color.red, target.renderer.material.color);
		enemy.damage(19);
		PlayerLoop.Run(2);
		Assert.True(target == null);
		Assert.Equal(1, Count("explosion(Clone)"));
		Assert.True(Shows("Label \"Targets: 2\""));
	}

	[Fact]
	public void HitBoxTintsItsPartYellowUnderTwoThirdsRedUnderOneThirdClearAt0() {
		Load("level3");
		PlayerLoop.Run(1);
		hitBox head = Targets[0].GetComponent<hitBox>();
		// The head starts at 80, as one 10-damage shot leaves 70 above: at 53 it stays green, 52
		// turns yellow, 27 stays yellow, 26 turns red and 0 is clear.
		head.damage(27);
		Assert.Equal(Color.green, Hud.headColor);
		head.damage(1);
		PlayerLoop.Run(1);
		Assert.True(Shows("DrawTexture headgreen (0, 576, 204, 192) RGBA(1, 1, 0, 1)"));
		head.damage(25);
		Assert.Equal(Color.yellow, Hud.headColor);
		head.damage(1);
		Assert.Equal(Color.red, Hud.headColor);
		head.damage(26);
		Assert.Equal(Color.clear, Hud.headColor);
		Assert.Equal(Color.green, Hud.chestColor);
	}

	[Fact]
	public void PracticeGunHitsTheDummyDrawsTheTracerAndFiresEveryFifthOfASecond() {
		Load("level3");
		PlayerLoop.Run(1, KeyCode.R);
		Enemy dummy = GameObject.FindGameObjectWithTag("target").GetComponent<Enemy>();
		Assert.Equal(50, dummy.life);
		// A ray along the camera's forward axis first meets the dummy's box at its near face, z
		// 19, before target1's at 59.
		Assert.Equal(new Vector3(0, 0, 19), Find<gunShooting>().line.positions[1]);
		Assert.True(Shows("Label \"O\" (507, 379, 20, 20)"));
		// No second hit lands in frames 2 to 11 and one lands in frames 12 to 15, which fits a
		// shot every 12 frames, a fifth of a second.
		PlayerLoop.Run(10, KeyCode.R);
		Assert.Equal(50, dummy.life);
		PlayerLoop.Run(4, KeyCode.R);
		Assert.Equal(40, dummy.life);
	}

	[Fact]
	public void PatrolMovesAt20TurnsBackPastFillAndAgainPastItsStart() {
		Load("level3");
		Move patrol = Find<Move>();
		PlayerLoop.Run(60);
		// Target3 starts at z 50, so one second at 20 units a second puts it at 70; the last
		// argument is the number of decimal places compared.
		Assert.Equal(70, patrol.transform.position.z, 2);
		PlayerLoop.Run(65);
		Assert.False(patrol.backForth);
		PlayerLoop.Run(130);
		Assert.True(patrol.backForth);
	}

	[Fact]
	public void AnimationPlaysTheDefaultClipOnYAndRunsForwardOnT() {
		Load("level3");
		Animation animation = Find<Animation>();
		PlayerLoop.Run(1, KeyCode.Y);
		Assert.Equal("Idle", animation.playing);
		// The character starts at z 30, so 40 after one second means 10 units a second.
		PlayerLoop.Run(60, KeyCode.T);
		Assert.Equal("Run", animation.playing);
		Assert.Equal(40, animation.transform.position.z, 2);
	}
}
