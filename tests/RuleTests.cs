/*
 * Checks two rules directly through the game's singletons: how the best-three score table takes a
 * new score, and how the spawn interval and car speed scale with coins.
 */
using System.Linq;
using Xunit;

// The rules the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void TheBestThreeStayInOrderAndTheLowestDropsOut()
	{
		Preferences preferences = Preferences.Instance;
		preferences.score = new[] { 300, 200, 100 };
		preferences.InsertScore(250);
		Assert.Equal(new[] { 300, 250, 200 }, preferences.score);
		preferences.InsertScore(250);
		// A tie still takes a slot, pushing 200 out.
		Assert.Equal(new[] { 300, 250, 250 }, preferences.score);
		preferences.InsertScore(400);
		Assert.Equal(new[] { 400, 300, 250 }, preferences.score);
		preferences.InsertScore(10);
		Assert.Equal(new[] { 400, 300, 250 }, preferences.score);
		// A score too low for the table is still kept as lastScore.
		Assert.Equal(10, preferences.lastScore);
	}

	[Fact]
	public void TrafficComesFasterAndMoreOftenAsTheScoreGrows()
	{
		StartRun();
		var enemies = Pool<Enemy>("enemies");
		LevelManager.Instance.createCars();
		Assert.Equal(0.8f, LevelManager.Instance.spawntimer, 3);
		Assert.All(enemies.Where(e => e.isActive), e => Assert.InRange(Speed(e), 32f, 40f));
		// Every enemy is parked first, so the second call draws a fresh row; with 500 coins the
		// interval drops to 0.8 − 0.15·ln 11, about 0.44.
		enemies.ForEach(e => e.init(350));
		player.Coins = 500;
		LevelManager.Instance.createCars();
		Assert.Equal(0.8f - 0.15f * (float)System.Math.Log(11), LevelManager.Instance.spawntimer, 3);
		Assert.All(enemies.Where(e => e.isActive), e => Assert.InRange(Speed(e), 39.19f, 49f));
	}

	static float Speed(Enemy enemy)
	{
		return (float)typeof(Enemy).GetField("speed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(enemy);
	}
}
