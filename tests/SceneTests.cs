// One class, so the tests run one at a time: the scripts share PlayerPrefs, SceneManager and Input.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
	// Writes the saved values, as the user does, then loads the scene and runs its first frame.
	static void Open(string scene, string prefs)
	{
		// Spaces become line breaks, so each space-separated key=value pair is one line of the
		// PlayerPrefs file; an empty string leaves no keys. It is written first because Awake and
		// Start run inside Load.
		File.WriteAllText("PlayerPrefs.txt", prefs.Replace(' ', '\n'));
		Assert.True(Host.Load(scene));
		// Null unless the first frame asks for a scene the example does not hold; a scene it does
		// hold would already be loaded by then.
		Assert.Null(Host.Frame());
	}
	static string Click(string method)
	{
		// Sends the method to the scene's script, then runs one frame, giving the scene asked for
		// that is not held, or null.
		Host.script.SendMessage(method);
		return Host.Frame();
	}
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Assert.Null(Host.Frame());
	}
	/// <summary>
	/// Gives the first object of that name in the loaded scene; a missing name gives null, which
	/// makes the helpers below throw.
	/// </summary>
	static GameObject Find(string name) => Host.objects.Find(o => o.name == name);
	static bool Shown(string name) => Find(name).activeSelf;
	static string Text(string name) => Find(name).GetComponent<Text>().text;
	static float X(string name) => Find(name).transform.position.x;

	[Fact]
	public void TruckSelectionShowsCashAndAppliesSound()
	{
		Open("Truck Selection", "TotalEarning=750 Sound=1");
		Assert.Equal("$ 750", Text("totalEarningTxt"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("buybutton") && Shown("lockSprite") && !Shown("selectButton"));
	}

	[Fact]
	public void BrowsingShowsOneTruckAndHidesArrowsAtTheEnds()
	{
		Open("Truck Selection", "");
		Assert.False(Shown("leftButton"));
		Click("RightFun");
		Assert.Equal(new[] { false, true, false }, new[] { Shown("truck 1"), Shown("truck 2"), Shown("truck 3") });
		Assert.True(Shown("detail 2") && Shown("price 2") && !Shown("detail 1") && !Shown("price 1"));
		Assert.True(Shown("leftButton") && Shown("rightButton"));
		Frames(120);
		// 120 frames are two seconds at the fixed 1/60 step; x 10 is truck 2's position (i * 10
		// with i = 1) and y 3 is the camera offset.
		Assert.Equal("(10, 3, -15)", Find("Main Camera").transform.position.ToString());
		Click("RightFun");
		Assert.False(Shown("rightButton"));
	}

	[Fact]
	public void BuyingTakesThePriceOrShowsTheNotice()
	{
		Open("Truck Selection", "TotalEarning=1200");
		Click("RightFun");
		Click("Buy");
		// 1200 - 200 means truck 2 cost 1000, which is also the sum that buys it in the Play test.
		Assert.Equal(200, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle2"));
		Assert.True(Shown("selectButton") && !Shown("lockSprite"));
		Click("LeftFun");
		Click("Buy");
		// Truck 1 starts locked and 200 does not buy it, so the savings stay unchanged and the
		// notice built at x -10000 sits at 0, then is back after 200 more frames.
		Frames(60);
		Assert.Equal(200, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle1"));
		Assert.Equal(0, X("insuficientCash"));
		Frames(200);
		Assert.Equal(-10000, X("insuficientCash"));
	}

	[Fact]
	public void PlayGoesOnOnlyWithAnUnlockedTruck()
	{
		Open("Truck Selection", "TotalEarning=1000");
		Click("RightFun");
		// With truck 2 still locked, Play asks for no scene; after buying it, Level Selection is
		// named because the example does not hold it.
		Assert.Null(Click("Play"));
		Click("Buy");
		Assert.Equal("Level Selection", Click("Play"));
		Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
	}

	[Fact]
	public void FreeCashNeedsTheNetwork()
	{
		Open("Truck Selection", "TotalEarning=50");
		// This static field is otherwise set from the machine's network at startup, so setting it
		// fixes the outcome; the claim adds 100, turning 50 into 150.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Click("FreeCash");
		Assert.Equal("$ 150", Text("totalEarningTxt"));
		Application.internetReachability = NetworkReachability.NotReachable;
		Click("FreeCash");
		Frames(60);
		Assert.Equal(150, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(0, X("netWorkpb"));
		Frames(200);
		Assert.Equal(-2000, X("netWorkpb"));
	}

	[Fact]
	public void BackAndEscapeLeaveForTheMainMenu()
	{
		Open("Truck Selection", "");
		Assert.Equal("Main Menu", Click("Back"));
		Open("Truck Selection", "");
		// Escape is held for this single frame only.
		Assert.Equal("Main Menu", Host.Frame(KeyCode.Escape));
	}

	[Fact]
	public void GamePlayPutsTheTruckOnTheLevelsSpawnPoint()
	{
		// Host gives each point its own yaw (i * 0.3), so the equal rotation shows the truck took
		// spawn 3 itself, at (30, 0).
		Open("Game Play", "Level=3 Vehicle=2");
		var truck = Find("truck 2").transform;
		var spawn = Find("spawn 3").transform;
		Assert.True(truck.gameObject.activeSelf && !Shown("truck 1") && !Shown("truck 3"));
		Assert.Equal((spawn.position, spawn.rotation), (truck.position, truck.rotation));
		for (int i = 1; i <= 20; i++)
			Assert.Equal((i == 3, i == 3), (Shown("spawn " + i), Shown("parking " + i)));
	}

	[Fact]
	public void GameOverShowsTheOutcome()
	{
		// Completing level 12 with 12 unlocked opens 13, and 100 + 250 earned gives 350.
		Open("Game Over", "GameOver=LevelCompleted Level=12 UnlockedLevel=12 Earning=250 Time=42 TotalEarning=100");
		Assert.Equal((13, 350), (PlayerPrefs.GetInt("UnlockedLevel"), PlayerPrefs.GetInt("TotalEarning")));
		Assert.Equal(("$ 250", "42 Sec"), (Text("totalEarningTxt"), Text("timeTxt")));
		var next = Find("nextButton");
		Assert.True(Shown("levelComplete") && next.GetComponent<Button>().interactable && next.GetComponent<bubbleEffect>().enabled);
		// After one frame, bubbleEffect gives a scale of 1 + sin(1/60 * 4) * 0.05, about 1.0033.
		Assert.NotEqual(1, next.transform.localScale.x);
		// Beating an earlier level leaves the unlocked level at 3.
		Open("Game Over", "GameOver=LevelCompleted Level=2 UnlockedLevel=3");
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		Open("Game Over", "GameOver=LevelCompleted Level=20 UnlockedLevel=20");
		// Level 20 still shows the completion panel, but Next cannot be pressed.
		Assert.True(Shown("levelComplete") && !Find("nextButton").GetComponent<Button>().interactable);
		foreach (var (outcome, panel) in new[] { ("TimeUp", "timeUp"), ("Crash", "crash") }) {
			Open("Game Over", "GameOver=" + outcome);
			Assert.True(Shown(panel) && !Shown("levelComplete") && Find("restartButton").GetComponent<bubbleEffect>().enabled);
		}
	}

	[Fact]
	public void GameOverButtonsLeaveTheScreen()
	{
		const string prefs = "GameOver=LevelCompleted Level=12 UnlockedLevel=12 Vehicle=1 TotalEarning=0";
		Open("Game Over", prefs);
		Assert.Equal("Level Selection", Click("NextBtnFun"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowRateUsPanel"));
		Open("Game Over", prefs);
		// The message is sent without a frame, so the loading panel can be checked before the
		// frame asks for Game Play; Host loads that scene itself, so Frame gives null.
		Host.script.SendMessage("RestartBtnFun");
		Assert.True(Shown("loading"));
		Assert.Null(Host.Frame());
		Assert.Equal("Game Play", Host.scene);
		Open("Game Over", prefs);
		// Truck Selection is held, so Host loads it and Click gives null.
		Assert.Null(Click("HomeBtnFun"));
		Assert.Equal("Truck Selection", Host.scene);
		Open("Game Over", prefs);
		Assert.Equal("Level Selection", Host.Frame(KeyCode.Escape));
		Open("Game Over", prefs);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Click("FreeCash");
		// FreeCash adds 100 here too, starting from 0.
		Assert.Equal(100, PlayerPrefs.GetInt("TotalEarning"));
	}
}
