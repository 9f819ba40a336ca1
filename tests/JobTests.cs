/*
 * Each test drives the whole game through the Play base, whose constructor builds the scene and
 * lets it settle on the main menu. A test then issues host commands with Do, reaches objects by
 * name or through the Instance singletons, and checks positions, counts and logged console lines.
 * Tests run one at a time on a single preferences file and a fixed random seed, so counts of
 * logged lines such as ads start from the same state in each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job in JOBS.md, numbered as there.
public class JobTests : Play
{
	[Fact]
	public void J01_SplashStretchesItsBannerThenLoadsTheGame()
	{
		// Starts the scene again so the splash's first frames can be watched; the constructor's
		// own 40 waits are already past.
		Engine.Begin(Scenes.Build);
		Rect banner = GameObject.Find("Banner").GetComponent<GUITexture>().pixelInset;
		// The inset overhangs the screen by one pixel on each side: at 1400 by 800 it is (-1, -1,
		// 1402, 802).
		Assert.Equal(new Rect(-1, -1, Screen.width + 2, Screen.height + 2), banner);
		// The game object appears between 29 and 32 waits after the start, which pins the splash's
		// hand-over to that window.
		Do("wait 29");
		Assert.Null(GameObject.Find("Game"));
		Do("wait 3");
		Assert.Null(GameObject.Find("Banner"));
		Assert.NotNull(GameObject.Find("Game"));
	}

	[Fact]
	public void J02_MainMenuStartsSettlesAndShowsAds()
	{
		// The settling period leaves the menu up, with one interstitial logged and one failed
		// sign-in, since Social.localUser.Authenticate answers false.
		Assert.Equal(Main.MainStates.MENU, screen);
		Assert.Equal(1, Count("Ad: interstitial"));
		Assert.Equal(1, Count("authentication not done successfuly"));
		// The More button shows a second interstitial rather than leaving the menu.
		Do("tap GUI_MainMenu_More");
		Assert.Equal(2, Count("Ad: interstitial"));
		Do("tap GUI_MainMenu_Settings");
		Assert.Equal(Main.MainStates.SETTINGS, screen);
		Do("tap GUI_Settings_Back", "tap GUI_MainMenu_Start");
		Assert.Equal(Main.MainStates.GAME, screen);
	}

	[Fact]
	public void J03_SettingsToggleAndSaveTheSoundsAndOpenTheRestOfTheScreens()
	{
		// Turning both sounds off is written to preferences at once, as 0, and the menu music has
		// stopped one wait later.
		Do("tap GUI_MainMenu_Settings", "tap GUI_Settings_FXON", "tap GUI_Settings_MUSICON", "wait 1");
		Assert.False(Preferences.Instance.fxEnabled);
		Assert.Equal(0, PlayerPrefs.GetInt("fxenabled"));
		Assert.Equal(0, PlayerPrefs.GetInt("musicenabled"));
		Assert.False(SoundManager.Instance.Menu.isPlaying);
		// A coin pickup with effects off must create no one-shot audio object.
		player.AddCoin();
		Do("wait 1");
		Assert.Null(GameObject.Find("One shot audio"));
		Do("tap GUI_Settings_Rate");
		// The rate link follows Application.platform, which defaults to Android.
		Assert.Equal(1, Count("OpenURL: " + Main.Instance.URL_RATE_ANDROID));
		Do("tap GUI_Settings_Instruc");
		Assert.Equal(Main.MainStates.TUTORIAL, screen);
		Do("tap GUI_TutorialButton");
		Assert.Equal(Main.MainStates.SETTINGS, screen);
		// Switching music back on restarts the menu music while still on the settings screen.
		Do("tap GUI_Settings_MUSICON", "wait 1");
		Assert.True(SoundManager.Instance.Menu.isPlaying);
		Do("tap GUI_Settings_Back");
		Assert.Equal(Main.MainStates.MENU, screen);
	}

	[Fact]
	public void J04_PreferencesWriteDefaultsOnAFirstRunAndReadThemBackLater()
	{
		// The constructor deleted every preference, so the game's first run wrote these five
		// defaults; the file's line order is not fixed, hence the sort.
		Assert.Equal(new[] { "fxenabled=1", "musicenabled=1", "score_0=0", "score_1=0", "score_2=0" }, System.IO.File.ReadAllLines(prefs).OrderBy(l => l));
		PlayerPrefs.SetInt("fxenabled", 0);
		PlayerPrefs.SetInt("score_0", 300);
		PlayerPrefs.SetInt("score_2", 40);
		// Setting the path again clears the table and reloads it from the file just written, so
		// the rebuilt scene reads what SetInt saved.
		PlayerPrefs.path = prefs;
		Engine.Begin(Scenes.Build);
		Do("wait 40");
		Assert.False(Preferences.Instance.fxEnabled);
		Assert.True(Preferences.Instance.musicEnabled);
		// Scores come back as a three-slot array in the order score_0, score_1, score_2.
		Assert.Equal(new[] { 300, 0, 40 }, Preferences.Instance.score);
	}

	[Fact]
	public void J05_ARunStartsAfresh()
	{
		StartRun();
		// A fresh run puts the jet ski at (0, -2, -6) with no coins and 25 bullets.
		Assert.Equal(0f, player.transform.position.x, 3);
		Assert.Equal(-2f, player.transform.position.y, 3);
		Assert.Equal(-6f, player.transform.position.z, 3);
		Assert.Equal(0, player.Coins);
		Assert.Equal(25, player.Ammo);
		// Every pooled enemy starts parked out of play at (50, 0, 350).
		Assert.All(Pool<Enemy>("enemies"), e => Assert.Equal(new Vector3(50, 0, 350), e.transform.position));
		Assert.Equal(new Vector4(0, 500, 0, 1000), GameObject.Find("Water").GetComponent<MeshRenderer>().material.GetVector("WaveSpeed"));
		var cacti = LevelManager.Instance.road.o_left;
		Assert.Equal(14, cacti.Count);
		// The 14 left-bank cacti start 30 apart going back from z = 350, with one unit of slack
		// for movement in the start frames: cactus 2 lies between 289 and 290.
		for (int i = 0; i < cacti.Count; i++) Assert.InRange(cacti[i].transform.position.z, 349 - i * 30, 350 - i * 30);
		Assert.True(SoundManager.Instance.Level.isPlaying);
	}

	[Fact]
	public void J06_TiltOrTheArrowsSteerWithinTheLimit()
	{
		StartRun();
		// Three steps of the left command take x to +1.6 with a 10 degree roll and turned front
		// wheels.
		Do("left 3");
		Assert.Equal(1.6f, player.transform.position.x, 2);
		Assert.Equal(10f, player.transform.localRotation.eulerAngles.z, 2);
		Assert.NotEqual(Quaternion.identity, player.F_Wheels[0].transform.localRotation);
		Assert.True(player.motor_sound.isPlaying);
		Input.keys.Add(KeyCode.LeftArrow);
		// With the left arrow held while tilting -0.5, three steps bring x back from 1.6 to 0.8.
		Do("tilt -0.5 3");
		Input.keys.Clear();
		Assert.Equal(0.8f, player.transform.position.x, 2);
		Do("right 30");
		// Steering one way long enough stops within 0.6 of the limit on that side: right goes
		// toward -limit, a positive tilt toward +limit.
		Assert.InRange(player.transform.position.x, -player.limit, -player.limit + 0.6f);
		Do("tilt 1 30");
		Assert.InRange(player.transform.position.x, player.limit - 0.6f, player.limit);
	}

	[Fact]
	public void J07_TrafficComesInRowsOnATimer()
	{
		StartRun();
		SteerClear();
		// No car is out 108 waits into the run, yet a row is out two waits later, in the lanes x =
		// -3, 0 or 3 near z = 39.
		Do("wait 108");
		Assert.DoesNotContain(Pool<Enemy>("enemies"), e => e.isActive);
		Do("wait 2");
		var row = Pool<Enemy>("enemies").Where(e => e.isActive).ToList();
		Assert.NotEmpty(row);
		Assert.All(row, e => Assert.Contains(e.transform.position.x, new[] { -3f, 0f, 3f }));
		Assert.All(row, e => Assert.InRange(e.transform.position.z, 38, 40));
		// With no coins the spawn interval stays at its base of 0.8.
		Assert.Equal(0.8f, LevelManager.Instance.spawntimer, 3);
		Do("wait 50");
		Assert.True(Pool<Enemy>("enemies").Count(e => e.isActive) > row.Count);
		Assert.All(row, e => Assert.True(e.transform.position.z < 20));
		// Once past the player each car is switched off and sent back to x = 50.
		Do("wait 88");
		Assert.All(row, e => Assert.False(e.isActive));
		Assert.All(row, e => Assert.Equal(50, e.transform.position.x));
	}

	[Fact]
	public void J08_PickupsGiveCoinsThenAmmoThenASack()
	{
		StartRun();
		float cameraY = Camera.main.transform.position.y;
		// Three CallAddOn calls put one pickup six units ahead; this first one is a coin worth 25
		// that also makes the jet ski jump, moving the camera and playing a one-shot sound.
		Place(1, 6);
		PowerUp coin = Pool<PowerUp>("coins").Single(c => c.isActive);
		Do("wait 12");
		Assert.Equal(25, player.Coins);
		Assert.True(player.transform.position.y > -2);
		Assert.NotEqual(cameraY, Camera.main.transform.position.y);
		Assert.NotNull(GameObject.Find("One shot audio"));
		// A taken coin stays active for a while, then is parked at x = -120 between 12 and 42
		// waits after placing.
		Assert.True(coin.isActive);
		Do("wait 30");
		Assert.False(coin.isActive);
		Assert.Equal(-120, coin.transform.position.x);

		// Seven coins far ahead stay active and unreached; the next pickup close by, the ninth
		// placed, is ammo: bullets go from 25 to 35 and coins stay at 25.
		Place(7, 300);
		Place(1, 6);
		Do("wait 12");
		Assert.Equal(7, Pool<PowerUp>("coins").Count(c => c.isActive));
		Assert.Equal(25, player.Coins);
		Assert.Equal(35, player.Ammo);
		// After three more far ones, the thirteenth pickup is a sack worth 100 coins, taking 25 to
		// 125.
		Place(3, 300);
		Place(1, 6);
		Do("wait 12");
		Assert.Equal(125, player.Coins);
	}

	[Fact]
	public void J09_TheLaserFiresTenInThreeSecondsWhileBulletsLastAndTakesOutAnEnemy()
	{
		StartRun();
		// A stationary enemy 20 ahead is hit by the first shot, which costs one bullet and pays 15
		// coins.
		Enemy target = Ram(20, 0);
		Do("tap GUI_Ammo");
		Assert.Equal(24, player.Ammo);
		Assert.NotNull(GameObject.Find("Laser(Clone)"));
		Do("wait 30");
		Assert.Equal(15, player.Coins);
		Assert.False(target.isActive);

		SteerClear();
		// Each window is 11 taps then 170 waits. The first shot, 30 waits earlier, still falls in
		// the first three seconds, so only 9 taps fire there (24 to 15). The next window fires 10
		// (15 to 5), the third uses the last 5, and an empty gun fires none.
		for (int window = 0; window < 4; window++)
		{
			for (int i = 0; i < 11; i++) Do("tap GUI_Ammo");
			Assert.Equal(new[] { 15, 5, 0, 0 }[window], player.Ammo);
			Do("wait 170");
		}
	}

	[Fact]
	public void J10_ACrashThrowsAWreckStopsTheRiverAndSavesTheScore()
	{
		// The sack makes the score 100 before a car at speed 30 hits from four ahead.
		StartRun();
		player.AddSack();
		Do("right 4");
		Enemy enemy = Ram(4, 30);
		Do("wait 6");
		Assert.False(player.Working);
		// After steering right the wreck flies toward negative x; after steering left below it
		// flies toward positive x.
		Assert.True(GameObject.Find("RagCar(Clone)").GetComponent<Rigidbody>().velocity.x < 0);
		// A crash halts the river scroll and the water's wave speed, and saves the score into slot
		// 0 and score_0 at once.
		Assert.Equal(0, LevelManager.Instance.road.speedRoll);
		Assert.Equal(new Vector4(0, 0, 0, 0), GameObject.Find("Water").GetComponent<MeshRenderer>().material.GetVector("WaveSpeed"));
		Assert.Equal(new[] { 100, 0, 0 }, Preferences.Instance.score);
		Assert.Equal(100, PlayerPrefs.GetInt("score_0"));
		float cactus = LevelManager.Instance.road.o_left[0].transform.position.z;
		float wreck = enemy.transform.position.z;
		// For 30 more waits the scenery and the wreck stay where they were.
		Do("wait 30");
		Assert.Equal(cactus, LevelManager.Instance.road.o_left[0].transform.position.z);
		Assert.Equal(wreck, enemy.transform.position.z, 3);
		// The game-over screen is up 71 waits after the crash, and the 100 has been reported to
		// the free board.
		Do("wait 35");
		Assert.Equal(Main.MainStates.GAMEOVER, screen);
		Assert.Equal(1, Count("Social: score 100 reported to YOUR_FREE_LEADERBOARD_ID"));

		Do("tap GUI_GameOver_Back", "tap GUI_MainMenu_Start", "wait 1");
		// Set after the restart, so this run's score of 0 goes to the paid board.
		Main.Instance.PaidVersion = true;
		Do("left 4");
		Ram(4, 30);
		Do("wait 6");
		Assert.True(GameObject.Find("RagCar(Clone)").GetComponent<Rigidbody>().velocity.x > 0);
		Do("wait 60");
		Assert.Equal(1, Count("Social: score 0 reported to YOUR_PAID_LEADERBOARD_ID"));
	}

	[Fact]
	public void J11_GameOverShowsAnAdTheLeaderboardAndGoesBackToANewRun()
	{
		StartRun();
		// A crash with no score, then 70 waits, reaches game over with menu music playing.
		Ram(4, 30);
		Do("wait 70");
		Assert.Equal(Main.MainStates.GAMEOVER, screen);
		Assert.True(SoundManager.Instance.Menu.isPlaying);
		int ads = Count("Ad: interstitial");
		// The ad link adds exactly one interstitial.
		Do("tap GUI_GameOver_AdLink");
		Assert.Equal(ads + 1, Count("Ad: interstitial"));
		Do("tap GUI_MainMenu_Leaderboard");
		Assert.Equal(1, Count("Social: leaderboard shown"));
		Do("tap GUI_GameOver_Back");
		Assert.Equal(Main.MainStates.MENU, screen);
		// Starting again from the game-over menu gives a new, working run centred at x = 0.
		Do("tap GUI_MainMenu_Start", "wait 1");
		Assert.Equal(LevelManager.LevelStates.GAME, LevelManager.Instance.levelstate);
		Assert.True(player.Working);
		Assert.Equal(0f, player.transform.position.x, 3);
	}

	[Fact]
	public void J12_TheMenuKeepsARunThatStartResumes()
	{
		StartRun();
		SteerClear();
		player.AddSack();
		// 130 waits in, the score is 100 and some traffic is out; its z positions are recorded.
		Do("wait 130");
		var traffic = Pool<Enemy>("enemies").Where(e => e.isActive).ToDictionary(e => e, e => e.transform.position.z);
		// 30 waits on the menu move no car: the run is paused, not ended.
		Do("tap GUI_MenuReturn", "wait 30");
		Assert.Equal(Main.MainStates.MENU, screen);
		Assert.All(traffic, e => Assert.Equal(e.Value, e.Key.transform.position.z, 3));
		// Start resumes it: the coins and the steered-out position are kept, and each recorded car
		// is still active and has moved on toward the player, to a lower z.
		Do("tap GUI_MainMenu_Start", "wait 2");
		Assert.Equal(LevelManager.LevelStates.GAME, LevelManager.Instance.levelstate);
		Assert.Equal(100, player.Coins);
		Assert.True(player.transform.position.x > 4);
		Assert.All(traffic, e => Assert.True(e.Key.isActive && e.Key.transform.position.z < e.Value));
	}

	[Fact]
	public void J13_TheRiverScrollsAndCactiComeRoundTheLeftBank()
	{
		StartRun();
		Material river = LevelManager.Instance.road.mesh.material;
		// The texture offset falls by 0.5 times deltaTime each update: two updates after the start
		// give -1/60, and 62 give -31/60.
		Assert.Equal(-2 * 0.5f / 60, river.mainTextureOffset.y, 4);
		Cactus cactus = LevelManager.Instance.road.o_left[0];
		float z = cactus.transform.position.z;
		Do("wait 60");
		Assert.Equal(-62 * 0.5f / 60, river.mainTextureOffset.y, 4);
		// Over the same 60 waits a cactus comes 12.15 nearer, and the whole left bank stays at x =
		// -8.5.
		Assert.Equal(z - 12.15f, cactus.transform.position.z, 1);
		Assert.All(LevelManager.Instance.road.o_left, c => Assert.Equal(-8.5f, c.transform.position.x));
	}

	[Fact]
	public void J14_MusicFollowsTheScreensUnlessItIsOff()
	{
		Assert.True(SoundManager.Instance.Menu.isPlaying);
		// The settings screen keeps the menu music; a run swaps it for the level music.
		Do("tap GUI_MainMenu_Settings", "wait 1");
		Assert.True(SoundManager.Instance.Menu.isPlaying);
		Do("tap GUI_Settings_Back", "tap GUI_MainMenu_Start", "wait 1");
		Assert.True(SoundManager.Instance.Level.isPlaying);
		Assert.False(SoundManager.Instance.Menu.isPlaying);
		// Turning music off in preferences silences both tracks within one wait.
		Preferences.Instance.musicEnabled = false;
		Do("wait 1");
		Assert.False(SoundManager.Instance.Level.isPlaying || SoundManager.Instance.Menu.isPlaying);
	}

	[Fact]
	public void J15_TheCameraFollowsTheJetSkiSmoothly()
	{
		StartRun();
		Transform camera = Camera.main.transform;
		SteerClear();
		// Right after steering out the camera lags, at least 0.5 from both the middle and the jet
		// ski.
		Assert.InRange(camera.position.x, 0.5f, player.transform.position.x - 0.5f);
		Do("wait 60");
		Assert.Equal(player.transform.position.x, camera.position.x, 2);
		float y = camera.position.y;
		// A jump moves the camera's height for a while; 20 waits later it is back exactly.
		player.Jump();
		Do("wait 1");
		Assert.NotEqual(y, camera.position.y);
		Do("wait 20");
		Assert.Equal(y, camera.position.y);
	}

	[Fact]
	public void J16_SceneComponentsMoveTheirObjects()
	{
		StartRun();
		Transform orbit = GameObject.Find("OrbitCamera").transform, car = player.transform;
		Transform ammo = GameObject.Find("add_ammo(Clone)").transform, sack = GameObject.Find("add_sack(Clone)").transform;
		Transform coin = GameObject.Find("add_coin(Clone)").transform, cactus = GameObject.Find("Cactus(Clone)").transform;
		// Yaws are taken at the start, so the checks below measure only turning.
		float ammoYaw = ammo.eulerAngles.y, sackYaw = sack.eulerAngles.y, coinYaw = coin.eulerAngles.y, cactusYaw = cactus.eulerAngles.y;
		GameObject splash = GameObject.Find("Splash(Clone)");
		Assert.InRange(splash.transform.position.y, -5, -1);
		Do("wait 15");
		// In 15 waits, a quarter second at a deltaTime of 1/60, the ammo turns 45, the sack 22.5
		// and the coin 90 degrees, i.e. 180, 90 and 360 degrees a second; the cactus does not turn
		// and sits at a whole-degree yaw.
		Assert.Equal(45f, (ammo.eulerAngles.y - ammoYaw + 360) % 360, 1);
		Assert.Equal(22.5f, (sack.eulerAngles.y - sackYaw + 360) % 360, 1);
		Assert.Equal(90f, (coin.eulerAngles.y - coinYaw + 360) % 360, 1);
		Assert.Equal(cactusYaw, cactus.eulerAngles.y);
		Assert.Equal(System.Math.Round(cactusYaw), cactusYaw, 2);
		Do("wait 50");
		// The splash is gone within 65 waits.
		Assert.False(splash);
		Vector3 offset = orbit.position - car.position;
		// The orbit camera keeps 5 units from the car on the ground plane, stays within a height
		// band and faces the car's point at y = 0, so the cosine between its forward and that
		// direction is 1.
		Assert.Equal(5f, (float)System.Math.Sqrt(offset.x * offset.x + offset.z * offset.z), 1);
		Assert.InRange(orbit.position.y, -1.9f, 1.25f);
		Vector3 look = orbit.rotation * Vector3.forward, aim = new Vector3(car.position.x, 0, car.position.z) - orbit.position;
		Assert.Equal(1f, (look.x * aim.x + look.y * aim.y + look.z * aim.z) / (float)System.Math.Sqrt(aim.x * aim.x + aim.y * aim.y + aim.z * aim.z), 3);

		Transform shadow = GameObject.Find("Shadow").transform;
		Assert.Equal(car.position.z, shadow.position.z);
		// Detached from the car, the shadow has tracked its z; once the car is destroyed it
		// removes itself within two waits.
		shadow.parent = null;
		Object.Destroy(player.gameObject);
		Do("wait 2");
		Assert.False(shadow);
	}
}
