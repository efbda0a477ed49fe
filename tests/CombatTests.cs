using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
	/// <summary>
	/// Looked up on every use rather than cached, since each test and each loop pass starts the
	/// scene anew.
	/// </summary>
	static Transform Hero
	{
		get { return Play.Find("Hero").transform; }
	}

	/// <summary>
	/// Copies only x and z from the target and sets y, 0 by default. It then waits two frames so
	/// the scripts can react before the caller asserts.
	/// </summary>
	static void Put(Transform what, string where, float y = 0)
	{
		var p = Play.Find(where).transform.position;
		what.position = new Vector3(p.x, y, p.z);
		Play.Do("wait 2");
	}

	/// <summary>
	/// Spawns the hero's bullet prefab from PlayerFiring or Enemy1's prefab from EnemyFiring, with
	/// no rotation. Callers then check whether the returned object compares equal to null, which
	/// tells them whether the bullet was destroyed when it hit.
	/// </summary>
	static GameObject Shoot(string prefab, Vector3 at)
	{
		var bullet = (GameObject)Object.Instantiate(prefab == "hero" ? Play.Get<PlayerFiring>().Bulleteprefab : Play.Get<EnemyFiring>("Enemy1").Bulleteprefab, at, Quaternion.identity);
		Play.Do("wait 1");
		return bullet;
	}

	static float Health(string name)
	{
		return Play.Get<Health>(name).health;
	}

	/// <summary>
	/// Used for expected forward vectors: turning by θ degrees about the vertical axis gives
	/// forward.x = sin θ.
	/// </summary>
	static float Sin(double degrees)
	{
		return (float)System.Math.Sin(degrees * System.Math.PI / 180);
	}

	/// <summary>
	/// Counts spawned copies by the "(Clone)" suffix that instantiation adds to the name.
	/// </summary>
	static int Clones(string name)
	{
		return Engine.objects.Count(g => g.name == name + "(Clone)");
	}

	[Fact]
	public void OnFootTheJoystickWalksRunsAndTurnsWithAnimationsAndFootsteps()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin", "axis Vertical 1");
		float z = Hero.position.z;
		Play.Do("wait 10");
		float walked = Hero.position.z - z;
		var steps = Play.Get<AudioSource>("HeroCamera");
		Assert.True(walked > 0);
		Assert.Equal("walk", Hero.GetComponent<Animation>().playing);
		Assert.Equal("walk", steps.clip.name);
		Assert.True(steps.isPlaying);
		Assert.True(Play.Open("RunButton"));

		// Over the same ten frames, running must cover more than twice the walking distance.
		Play.Do("Run3rdPerosn 1");
		z = Hero.position.z;
		Play.Do("wait 10");
		Assert.True(Hero.position.z - z > 2 * walked);
		Assert.Equal("running", Hero.GetComponent<Animation>().playing);
		// Letting go of forward and pushing right must switch to idle, stop the footsteps and
		// leave the hero turned towards +x.
		Play.Do("axis Vertical 0", "axis Horizontal 1", "wait 10");
		Assert.Equal("Idle", Hero.GetComponent<Animation>().playing);
		Assert.False(steps.isPlaying);
		Assert.True(Hero.forward.x > 0.2f);
	}

	[Fact]
	public void FirstPersonInAFightAreaChangesGunsAndZoomsOnlyWithGunZero()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin");
		Assert.False(Play.Open("FirstPersonButton"));
		Put(Hero, "FightArea");
		Assert.True(Play.Open("FirstPersonButton"));
		Play.Do("FirstPerosnEnable");
		Assert.True(Play.Open("HeroCamera") && Play.Open("FireButton") && Play.Open("Gun0") && Play.Open("ZoomButton"));
		Assert.False(Play.Open("JoyStick"));

		// The first press zooms to a field of view of 20 and shows the scope. A second press
		// followed by a gun change must restore 60 and swap Gun0 for Gun1, which has no zoom.
		Play.Do("Pressed");
		Assert.Equal(20, Play.Get<Camera>("HeroCamera").fieldOfView);
		Assert.True(Play.Open("Scope"));
		Play.Do("Pressed", "ChangeGun");
		Assert.Equal(60, Play.Get<Camera>("HeroCamera").fieldOfView);
		Assert.False(Play.Open("Scope") || Play.Open("ZoomButton") || Play.Open("Gun0"));
		Assert.True(Play.Open("Gun1"));
		Play.Do("FirstPerosnEnable");
		Assert.True(Play.Open("JoyStick"));
		Assert.False(Play.Open("HeroCamera"));
	}

	[Fact]
	public void EveryModeFiresOneBulletWithItsFlashAndSound()
	{
		// Each entry holds a mode, the muzzle flash index, the camera whose AudioSource plays and,
		// for the two guns, the expected clip. For example, "gun1 0 HeroCamera miniMachine"
		// changes gun, then expects MuzzleFlash0 and the miniMachine clip on HeroCamera.
		foreach (var mode in new[] { "gun0 1 HeroCamera sniper", "gun1 0 HeroCamera miniMachine", "Heli 2 HeliMainCamera", "Jeep 3 JeepMainCamera", "Bike 4 BikeMainCamera" })
		{
			var part = mode.Split(' ');
			Play.Start("GamePlay", 13);
			Play.Do("Begin", "FirstPerosnEnable");
			if (part[0] == "gun1") Play.Do("ChangeGun");
			if (!part[0].StartsWith("gun")) Put(Hero, part[0] + "FiringPoint");
			int before = PlayerFiring.TotalBullets;
			Play.Do("Fire 1", "Fire 0");
			Assert.Equal(before - 1, PlayerFiring.TotalBullets);
			Assert.Equal(1, Clones("HeroBullet"));
			Assert.True(Play.Open("MuzzleFlash" + part[1]));
			Assert.True(Play.Get<AudioSource>(part[2]).isPlaying);
			// Only the Bike mode plays BikeMainCamera's sound.
			Assert.Equal(part[0] == "Bike", Play.Get<AudioSource>("BikeMainCamera").isPlaying);
			if (part.Length > 3) Assert.Equal(part[3], Play.Get<AudioSource>(part[2]).clip.name);
			Play.Do("wait 20");
			Assert.False(Play.Open("MuzzleFlash" + part[1]));
		}
	}

	[Fact]
	public void DragsAboveTheBottomThirdAndMouseDragsTurnTheCameraWithinItsClamp()
	{
		Play.Start("GamePlay", 1);
		// A 100-pixel mouse drag to the right must turn the camera by 6 degrees.
		Play.Do("Begin", "mouse down 0 0", "mouse move 100 0", "mouse up");
		Assert.Equal(Sin(6), Play.Find("HeroCamera").transform.forward.x, 3);

		// Finger 0 is at y = 100, inside the bottom third of the 720-pixel screen, so only finger
		// 1 turns the camera. Its 20-pixel move adds 30 degrees, from 6 to 36.
		Play.Do("touch 0 100 100", "touch 1 400 500", "move 1 420 500", "wait 2");
		Assert.Equal(Sin(36), Play.Find("HeroCamera").transform.forward.x, 3);
		// Lifting finger 0 removes it from Input.touches at the end of the frame, so finger 1
		// moves to index 0. Its next 20 pixels must still add 30 degrees, giving 66.
		Play.Do("lift 0", "move 1 440 500", "wait 2");
		Assert.Equal(Sin(66), Play.Find("HeroCamera").transform.forward.x, 3);
		// A 400-pixel upward drag goes far past the limit, so the pitch must stop where forward.y
		// equals sin 80°.
		Play.Do("move 1 440 900", "wait 2");
		Assert.Equal(Sin(80), Play.Find("HeroCamera").transform.forward.y, 3);
		Assert.DoesNotContain("Exception", Play.log.ToString());
	}

	[Fact]
	public void TheCrosshairTurnsRedWithAnEnemyStraightAhead()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin", "FirstPerosnEnable");
		var enemy = Play.Find("Enemy1").transform.position;
		// The hero stands on the enemy's x line at its default rotation. Turning 180 degrees
		// afterwards must put the enemy out of the line of sight.
		Hero.position = new Vector3(enemy.x, 0, 14);
		Play.Do("wait 2");
		Assert.True(Play.Open("CrossHairRed"));
		Assert.False(Play.Open("CrossHairWhite"));
		Hero.rotation = Quaternion.Euler(0, 180, 0);
		Play.Do("wait 2");
		Assert.False(Play.Open("CrossHairRed"));
		Assert.True(Play.Open("CrossHairWhite"));
	}

	[Fact]
	public void EnteringAFightAreaStartsTheFightAndItsExitEndsIt()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin");
		Put(Hero, "FightArea");
		Assert.True(FPS.FirstPersonenabler);
		Assert.Equal(1, levelSelection.CurrentArea);
		Assert.True(Play.Get<IsInArea>("FightArea").fire.All(e => e.fire));
		Put(Hero, "FightAreaExit");
		Assert.False(FPS.FirstPersonenabler);
		Assert.True(Play.Get<IsInArea>("FightArea").fire.All(e => !e.fire));
	}

	[Fact]
	public void EnemiesFaceAndFireAtTheHeroInRangeWithTheirCooldown()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin");
		var enemy = Play.Get<EnemyFiring>("Enemy5");
		var soldier = Play.Find("Enemy5").transform.GetChild(0).GetComponent<Animation>();
		Assert.Equal("Idle", soldier.playing);
		Put(Hero, "FightArea");
		Assert.True(Clones("EnemyBullet") > 0);
		Assert.Equal("Firing", soldier.playing);
		Assert.True(enemy.firingToHero);
		// The enemy must face the hero almost exactly along -z.
		Assert.True(enemy.transform.forward.z < -0.99f);
		Assert.False(enemy.isFiring);
		// The hero is moved out of range at z = -40. After 50 frames, isFiring must stay true on
		// each of the next 60 frames.
		Hero.position = new Vector3(0, 0, -40);
		Play.Do("wait 50");
		for (int i = 0; i < 60; i++)
		{
			Assert.True(enemy.isFiring);
			Play.Do("wait 1");
		}
	}

	[Fact]
	public void BulletsHurtByWhereTheyHitAndTheDrumBlastsTheEnemiesNearIt()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin");
		var head = Shoot("hero", Play.Find("Enemy1").transform.GetChild(1).position);
		Shoot("hero", Play.Find("Enemy2").transform.GetChild(2).position);
		Shoot("hero", Play.Find("Enemy3").transform.position);
		GunSelectionInGame.CurrentSelectedGun = 1;
		Shoot("hero", Play.Find("Enemy4").transform.position);
		var onJeep = Shoot("hero", Play.Find("EnemyJeep").transform.position);
		var onWall = Shoot("hero", Play.Find("ProtectorWall").transform.position);
		// Expected health after each shot, in shot order. Enemy4 is hit after switching to gun 1.
		Assert.Equal(new[] { 50f, 50f, 0f, 50f, 75f }, new[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "EnemyJeep" }.Select(Health));
		// Bullets that hit an enemy or the wall are destroyed, but the bullet on the jeep is not.
		Assert.True(head == null && onWall == null);
		Assert.False(onJeep == null);

		Shoot("hero", Play.Find("Drum").transform.position);
		// The blast must leave Enemy5 with 10 × its distance from the drum; at 4 units away that
		// is 40.
		Assert.Equal(10 * Vector3.Distance(Play.Find("Drum").transform.position, Play.Find("Enemy5").transform.position), Health("Enemy5"), 3);
		Assert.True(Play.Open("DrumBlast"));

		Shoot("enemy", Hero.position);
		// One enemy bullet takes 5 from 100, and the health bar's x scale follows as 95/100 =
		// 0.95.
		Assert.Equal(95, Health("Hero"));
		Assert.Equal(0.95f, Play.Find("HealthBar").transform.localScale.x, 3);
		Assert.True(Play.Open("HitSprite"));
	}

	[Fact]
	public void EnemyBulletsHurtTheVehiclesTenAHit()
	{
		Play.Start("GamePlay", 13);
		Play.Do("Begin");
		foreach (var vehicle in new[] { "Heli", "Jeep", "Bike" })
		{
			Shoot("enemy", Play.Find(vehicle).transform.position);
			// Each vehicle drops from 100 to 90, and the bar shows 0.9.
			Assert.Equal(90, Health(vehicle));
			Assert.Equal(0.9f, Play.Find("HealthBar").transform.localScale.x, 3);
		}
	}

	[Fact]
	public void EnemiesAndEnemyJeepsDieOnce()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin");
		// Setting health directly must still count one kill and play the death. The enemy stays
		// visible for 10 frames and is hidden 70 frames later.
		Play.Get<Health>("Enemy1").health = 0;
		Play.Do("wait 10");
		Assert.Equal(1, FPS.CurrentKills);
		Assert.Equal("Death", Play.Find("Enemy1").transform.GetChild(0).GetComponent<Animation>().playing);
		Assert.True(Play.Get<AudioSource>("EnemyDeathObject").isPlaying);
		Assert.False(Play.Get<EnemyFiring>("Enemy1").enabled);
		Assert.True(Play.Open("Enemy1"));
		Play.Do("wait 70");
		Assert.False(Play.Open("Enemy1"));

		// A negative health also counts, as the second kill, and shows all ten wreck pieces.
		Play.Get<Health>("EnemyJeep").health = -5;
		Play.Do("wait 10");
		Assert.Equal(2, FPS.CurrentKills);
		Assert.True(Play.Get<AudioSource>("JeepBlastObject").isPlaying);
		Assert.True(Enumerable.Range(0, 10).All(i => Play.Open("Wreck" + i)));
	}

	[Fact]
	public void FiringPointsStartRidesOnTheLevelsPathAndTheExitAreaEndsThem()
	{
		Play.Start("GamePlay", 5);
		Play.Do("Begin");
		var heli = Play.Find("Heli").transform;
		var from = heli.position;
		Put(Hero, "HeliFiringPoint");
		Assert.True(FPS.IsInHelicoptor && FPS.IsInVehicle);
		Assert.Same(Play.Get<HeliCoptor>("Heli").WayPoints[1], Play.Get<hoMove>("Heli").pathContainer);
		Assert.True(Play.Get<Camera>("HeliShootCamera").enabled);
		Assert.True(Play.Open("HelicopterFireButton"));
		Play.Do("wait 10");
		Assert.True(heli.position.z > from.z);
		Assert.Equal("Rotor", Play.Get<Animation>("Heli").playing);
		// Expressed in the helicopter's own frame, the shoot camera must be turned 40 degrees
		// sideways.
		Assert.Equal(Sin(40), (Quaternion.Inverse(heli.rotation) * Play.Find("HeliShootCamera").transform.forward).x, 3);

		// Each entry holds a level, a vehicle, the index of the waypoint path it must follow, and
		// the area expected once the ride ends.
		foreach (var ride in new[] { "11 Bike 1 1", "14 Jeep 4 2" })
		{
			var part = ride.Split(' ');
			Play.Start(null, int.Parse(part[0]));
			Play.Load("GamePlay");
			Play.Do("Begin");
			Put(Hero, part[1] + "FiringPoint");
			Assert.True(FPS.IsInVehicle);
			Assert.Same(part[1] == "Bike" ? Play.Get<Bike>("Bike").WayPoints[1] : Play.Get<Jeep>("Jeep").WayPoints[4], Play.Get<hoMove>(part[1]).pathContainer);
			Play.Do("wait 200");
			Assert.False(FPS.IsInVehicle || FPS.IsInBike || FPS.IsInJeep);
			Assert.False(Play.Get<Camera>(part[1] + "ShootCamera").enabled);
			Assert.Equal(int.Parse(part[3]), levelSelection.CurrentArea);
		}
		// After the last ride the hero must stand on LevelPoint6.
		Assert.Equal(Play.Find("LevelPoint6").transform.position, Hero.position);
	}

	[Fact]
	public void SmallPartsFireHideAfterADelayAndShowTheSceneNumber()
	{
		Play.Start("GamePlay", 1);
		Assert.Equal("4", Play.Get<Text>("LevelNumberText").text);
		// OnFire must spawn one hero bullet, and Show must bring up the hit sprite. The sprite
		// hides after 25 frames, and the bullet is gone 250 frames later.
		Play.Do("Begin", "OnFire", "Show");
		Assert.Equal(1, Clones("HeroBullet"));
		Assert.True(Play.Open("HitSprite"));
		Play.Do("wait 25");
		Assert.False(Play.Open("HitSprite"));
		Play.Do("wait 250");
		Assert.Equal(0, Clones("HeroBullet"));
	}
}
