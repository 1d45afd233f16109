using System;
using System.IO;
using Xunit;

// The tests share one engine, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test that plays the game through the console player, on a data folder of its own.
/// </summary>
public abstract class PlayerTest : IDisposable
{
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	protected GamePlayer player;

	protected PlayerTest()
	{
		GameConst.curLevel = null;
		GameConst.curLevelData = null;
		GameConst.isEndlessGame = false;
		GameConst.isGameBack = false;
		player = new GamePlayer(dir);
	}

	public void Dispose()
	{
		RaldabexPayObserver.AnswerPaidForTests = false;
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}

	protected static PlayerData Data
	{
		get { return DataManager.GetData(); }
	}

	protected static bool Shown(string name)
	{
		return GamePlayer.Find(name) != null;
	}
}
