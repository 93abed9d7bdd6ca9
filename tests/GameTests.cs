/*
 * Plays the example scene through GameScene's Start, Do and Show and checks the printed screen,
 * console lines, Static fields and saved prefs. The constructor gives each test its own prefs file
 * and captures the console; tests run one at a time because the engine, Static, Time and prefs are
 * static and shared. Start writes the prefs before building the scene, Do runs commands and
 * returns the screen, and Fly taps the cat through gaps frame by frame. All time is frames at 60 a
 * second, so wait 1.1 is 66 frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scene as the example builds it, on the engine stand-in's frames.</summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(output);
		// A test that ends with Exit leaves quit set, which would cut every later wait short, and
		// AdCount carries over between runs, so both are reset.
		Engine.quit = false;
		Static.AdCount = 0;
	}

	/// <summary>
	/// The prefs are written before building because the scene's scripts read them in their first
	/// frame; an empty string leaves every key at 0.
	/// </summary>
	static string Start(string prefs = "", RuntimePlatform platform = RuntimePlatform.Android)
	{
		File.WriteAllText(PlayerPrefs.path, prefs);
		GameScene.Start(platform);
		return GameScene.Show();
	}

	static string Do(params string[] commands)
	{
		foreach (var c in commands)
			GameScene.Do(c);
		return GameScene.Show();
	}

	/// <summary>
	/// Single throws unless exactly one GameManager is live.
	/// </summary>
	static GameManager Game { get { return GameScene.Live<GameManager>().Single(); } }

	/// <summary>
	/// The cat's height is its parent's z; the cat itself sits at the parent's origin.
	/// </summary>
	static float CatZ { get { return Game.PlayerParent.transform.position.z; } }

	/// <summary>Taps whenever the cat is more than 1 below the next gap, until done or time is up.</summary>
	static void Fly(float seconds, Func<bool> done)
	{
		// Each step is one frame: a tap runs its own frame, otherwise Frame runs. The target is
		// the nearest pipe still ahead of x -4 (the cat is at x -2), or z -9 when there is none; a
		// pack at z 2 puts the gap centre at (6 + -20) / 2 = -7, so the cat taps while below -8.
		for (int i = 0; i < seconds * 60 && !done(); i++)
		{
			var next = GameScene.Live<Pipe>().Where(p => p.transform.position.x > -4).OrderBy(p => p.transform.position.x).FirstOrDefault();
			var gap = next ? (next.PipeA.transform.position.z + next.PipeB.transform.position.z) / 2 : -9;
			if (CatZ < gap - 1)
				GameScene.Do("tap");
			else
				Engine.Frame();
		}
		Assert.True(done());
	}

	[Fact]
	public void StartLoadsSavedStarsBestAndCharacter()
	{
		var screen = Start("BestCount 12\nStarCoin 4\nPlayerSet 3\n");
		Assert.Contains("\"Best: 12\" white", screen);
		Assert.Contains("cat: z -9 texture Player3", screen);
		Assert.Equal(4, Static.StarCoin);
	}

	[Fact]
	public void FirstStartGetsCharacterOneBannerStartSoundAndBonusBubble()
	{
		var screen = Start();
		Assert.Contains("texture Player1", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerSet"));
		Assert.Contains("ad: createBanner smartBanner top", output.ToString());
		Assert.Contains("sound: StartSound", output.ToString());
		Assert.Contains("item: BubbleItem x 72.4", screen);
	}

	[Fact]
	public void StartButtonWaitsForTheFirstTapThenHops()
	{
		Start();
		var screen = Do("click Start");
		Assert.Contains("\"Tap to Jump\" white", screen);
		Assert.Contains("scale 3 shield off BounceCat", screen);
		Assert.DoesNotContain("buttons: Start", screen);
		Do("tap");
		Assert.Equal(0, Static.Pause);
		Assert.True(CatZ > -9);
	}

	[Fact]
	public void FlightRisesAfterATapFallsSlowlyThenFastBetweenCeilingAndFloor()
	{
		Start();
		Do("click Start", "tap");
		// Falls are measured per frame: 8/60, or 8 a second, while above the Limit height, and
		// 16/60 once below it; the rise tops out about 2 above.
		float tapped = Game.Limit, top = tapped, last = CatZ, slow = 0, fast = 0;
		for (int i = 0; i < 50; i++)
		{
			Engine.Frame();
			top = Math.Max(top, CatZ);
			if (CatZ < last && CatZ > tapped)
				slow = last - CatZ;
			if (CatZ < tapped)
				fast = last - CatZ;
			last = CatZ;
		}
		Assert.InRange(top - tapped, 1.9f, 2.1f);
		Assert.Equal(8f / 60, slow, 3);
		Assert.Equal(16f / 60, fast, 3);
		// With no more taps the cat rests on the floor at z -21, 12 below its start; then 16
		// rounds of a tap and 6 frames bring it up to the ceiling at 3.
		Assert.Contains("cat: z -21 ", Do("wait 1"));
		Assert.True(Game.BackGround.renderer.material.mainTextureOffset.x > 0);
		Do("wait 2", "click Resume");
		for (int i = 0; i < 16; i++)
			Do("tap", "wait 0.1");
		Assert.Equal(3, CatZ);
	}

	[Fact]
	public void PipesComeEveryTwoSecondsAtElevenHeightsAndGoPastMinusTwenty()
	{
		Start();
		Do("click Start", "tap", "wait 1.1");
		var first = GameScene.Live<Pipe>().Single();
		// Eleven heights: the whole numbers from -4 to 4, and 4.6 and -4.6.
		Assert.Contains(first.transform.position.z, new[] { 4.6f, 4, 3, 2, 1, 0, -1, -2, -3, -4, -4.6f });
		Assert.Matches("texture Pipe[1-6]", GameScene.Show());
		Fly(2.1f, () => GameScene.Live<Pipe>().Count() == 2);
		// Spawned two seconds apart, the pipes lie about 12.4 apart in x.
		Assert.InRange(GameScene.Live<Pipe>().Last().transform.position.x - first.transform.position.x, 12.3f, 12.6f);
		// !first uses the engine's bool operator, which turns false once the pipe is destroyed.
		Fly(6, () => !first);
		Assert.All(GameScene.Live<Pipe>(), p => Assert.True(p.transform.position.x > -20));
	}

	[Fact]
	public void PassingAGapScoresWithThePointSoundAndSavesANewBest()
	{
		Start();
		Do("click Start", "tap");
		Fly(5, () => Static.Count == 1);
		Assert.Contains("sound: PointSound", output.ToString());
		Assert.Contains("\"Best: 1\" white", GameScene.Show());
		Assert.Equal(1, PlayerPrefs.GetInt("BestCount"));
	}

	[Fact]
	public void HittingAPipeUnshieldedEndsTheRunAndSlidesMoreFlappyUp()
	{
		Start();
		var screen = Do("click Start", "tap", "wait 4");
		// Pause values as these tests use them: 0 in play, 2 on the title, 4 after game over, 6 on
		// the info screen.
		Assert.Equal(4, Static.Pause);
		Assert.Contains("\"Game Over\" magenta", screen);
		Assert.Contains("buttons: Resume Menu MoreFlappy Flapp", screen);
		Assert.Contains("sound: DeathSound", output.ToString());
		// MF moves from z -23 to about -18, inside the view's lower edge of -22, so MoreFlappy
		// becomes clickable.
		Assert.InRange(Game.MF.transform.position.z, -18.1f, -17.9f);
	}

	[Fact]
	public void BubbleShieldsOnePipeHitWithItsSoundsThenEnds()
	{
		Start();
		Do("click Start", "tap");
		Fly(14, () => Static.BubbleOn == 1);
		Assert.Contains("shield on", GameScene.Show());
		Assert.Contains("sound: BubbleSound", output.ToString());
		// Up to 300 frames, 5 seconds, for the pop sound to come.
		for (int i = 0; i < 300 && !output.ToString().Contains("sound: PopSound"); i++)
			Engine.Frame();
		Assert.Contains("shield off", GameScene.Show());
		Assert.Equal(0, Static.Pause);
		// BubbleOn stays 1 for a moment after the pop and is back to 0 within 0.8 seconds, while
		// play goes on.
		Assert.Equal(1, Static.BubbleOn);
		Do("wait 0.8");
		Assert.Equal(0, Static.BubbleOn);
	}

	[Fact]
	public void TakingAStarCoinAddsASavedStar()
	{
		Start("StarCoin 4");
		Do("click Start", "tap");
		// tmpCoin 49 makes the next pipe the fiftieth, which brings a star coin.
		Game.tmpCoin = 49;
		Fly(5, () => Static.StarCoin == 5);
		Assert.Equal(5, PlayerPrefs.GetInt("StarCoin"));
		Assert.Contains("sound: StarSound", output.ToString());
	}

	[Fact]
	public void TwentiethPipeBringsABubbleAndFiftiethAStarCoin()
	{
		Start();
		Do("click Start", "tap");
		// With these counts the first pipe, spawned at x 16.4, brings nothing and the second
		// brings both items.
		Game.tmpBubble = 18;
		Game.tmpCoin = 48;
		var screen = Do("wait 1.1");
		Assert.DoesNotContain("x 16.4", screen);
		Fly(2.1f, () => GameScene.Live<Pipe>().Count() == 2);
		screen = Do("wait 0.1");
		// The items come with the second pipe and have moved a little left by now, so their x lies
		// between 15 and 17.
		Assert.Matches("item: StarCoin x 1[56]", screen);
		Assert.Matches("item: BubbleItem x 1[56]", screen);
	}

	[Fact]
	public void EscapeFreezesPlayUntilResumeAndDoesNothingOnTheTitle()
	{
		Start();
		Do("key escape");
		Assert.Equal(2, Static.Pause);
		Do("click Start", "tap", "wait 0.3", "key escape");
		float z = CatZ;
		Assert.Contains("buttons: Resume Menu", Do("wait 1"));
		Assert.Equal(z, CatZ);
		// timeScale 0 makes each frame's deltaTime 0, so Time.time stops along with the cat.
		Assert.Equal(0, Time.timeScale);
		Do("click Resume", "wait 0.1");
		Assert.Equal(0, Static.Pause);
		Assert.NotEqual(z, CatZ);
	}

	[Fact]
	public void ResumeAfterGameOverStartsAFreshRun()
	{
		Start();
		Do("click Start", "tap");
		Fly(5, () => Static.Count == 1);
		// wait 4 outlasts the run after the first point, so Resume here follows a game over.
		var screen = Do("wait 4", "click Resume", "wait 0.1");
		Assert.Equal(0, Static.Count);
		Assert.Equal(0, Static.Pause);
		Assert.DoesNotContain("pipe:", screen);
		Assert.InRange(CatZ, -9, -7);
		Assert.Matches("background: Back[1-6]", screen);
		Assert.Contains("item: BubbleItem x 7", screen);
	}

	[Fact]
	public void CharactersUnlockByBestAndStarsAndSaveTheChoice()
	{
		Start("BestCount 10\nStarCoin 10");
		var screen = Do("click Change");
		Assert.Contains("\"Player Change\" white", screen);
		Assert.Contains("\"ZombieCat\" white", screen);
		Assert.Contains("\"20 Point\" white", screen);
		Assert.Contains("\"60 Star\" white", screen);
		// With best 10 and 10 stars, Player3 and Player10 stay locked and the choice stays
		// Player1, while Player9 and Player2 can be picked.
		Assert.Contains("texture Player1", Do("click Player3", "click Player10"));
		Assert.Contains("texture Player9", Do("click Player9"));
		screen = Do("click Player2");
		Assert.Contains("texture Player2", screen);
		// The chosen character's name is drawn magenta.
		Assert.Contains("\"ZombieCat\" magenta", screen);
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerSet"));
		// Escape and ChangeOK each leave the character screen for the title.
		Assert.DoesNotContain("ChangeOK", Do("key escape"));
		Assert.Equal(2, Static.Pause);
		Assert.DoesNotContain("ChangeOK", Do("click Change", "click ChangeOK"));
		Assert.Equal(2, Static.Pause);
	}

	[Fact]
	public void InfoOpensAndInfoXCloses()
	{
		Start();
		Assert.Contains("InfoX", Do("click Info"));
		Assert.Equal(6, Static.Pause);
		Assert.DoesNotContain("InfoX", Do("click InfoX"));
		Assert.Equal(2, Static.Pause);
	}

	[Fact]
	public void LinksOpenTheStoreAddresses()
	{
		Start();
		Do("click Review", "click MoreGames", "click MoreFlappy");
		Assert.Contains("no MoreFlappy on screen", output.ToString());
		Do("click Start", "tap", "wait 4", "click MoreFlappy");
		// MoreFlappy could not be clicked on the title, so the three working clicks give three
		// different store addresses.
		var urls = output.ToString().Split('\n').Where(l => l.StartsWith("url: https://play.google.com/store/"));
		Assert.Equal(3, urls.Distinct().Count());
	}

	[Fact]
	public void MenuBuildsTheSceneAgainKeepingSavedValues()
	{
		Start("BestCount 7");
		var game = Game;
		// Menu loads the level again at the end of its frame; the wait lets the new scene's
		// scripts start, and timeScale is back to 1.
		var screen = Do("click Start", "tap", "key escape", "click Menu", "wait 0.1");
		Assert.NotSame(game, Game);
		Assert.Equal(2, Static.Pause);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("\"Best: 7\" white", screen);
		Assert.Contains("buttons: Start Change Info Exit Review MoreGames", screen);
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		Start();
		Do("click Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DeleteClearWipesSavedValues()
	{
		Start("BestCount 30\nStarCoin 20\nPlayerSet 3");
		Assert.Contains("\"Best: 0\" white", Do("set DeleteClear 1"));
		Assert.Equal((0, 0, 1), (Static.StarCoin, Static.BestCount, Static.PlayerSet));
		Assert.Equal((0, 0, 1), (PlayerPrefs.GetInt("StarCoin"), PlayerPrefs.GetInt("BestCount"), PlayerPrefs.GetInt("PlayerSet")));
	}

	[Fact]
	public void SpaceSetsTestValuesAndTogglesTimeInTheEditorOnly()
	{
		Start();
		Do("key space");
		Assert.Equal((0, 0, 1f), (Static.StarCoin, Static.BestCount, Time.timeScale));
		Start(platform: RuntimePlatform.WindowsEditor);
		Do("key space");
		Assert.Equal((15, 120, 28, 0f), (Static.StarCoin, Static.BestCount, Static.Count, Time.timeScale));
		Do("key space");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void InterstitialIsRequestedOnDeathsOneAndTwoShownOnFourAndTheCountStartsOverAfterSix()
	{
		Start();
		Do("click Start", "tap");
		var ads = "";
		for (int death = 1; death <= 7; death++)
		{
			// Output is cleared before each death so each letter reflects that death alone: R for
			// a request, D for a display, - for neither.
			output.GetStringBuilder().Clear();
			Do("wait 4", "click Resume");
			var o = output.ToString();
			ads += o.Contains("requestInterstital") ? "R" : o.Contains("displayInterstital") ? "D" : "-";
		}
		Assert.Equal("RR-D--R", ads);
		// Set so that the next death would show the ad; with a bubble on, the hit pops it instead
		// and no ad is shown.
		Static.AdCount = 4;
		Static.BubbleOn = 1;
		output.GetStringBuilder().Clear();
		Do("wait 4");
		Assert.Contains("sound: PopSound", output.ToString());
		Assert.DoesNotContain("displayInterstital", output.ToString());
	}

	[Fact]
	public void LogoIsRemovedTwoSecondsAfterStart()
	{
		// Start runs one frame; wait 1.9 adds 114 more (115 in all, about 1.92 seconds) and wait
		// 0.15 adds 9 (about 2.07 seconds), either side of the Sec of 2.
		Assert.Contains("logo", Start());
		Assert.Contains("logo", Do("wait 1.9"));
		Assert.DoesNotContain("logo", Do("wait 0.15"));
	}

	/// <summary>A sheet of 4 frames by 2 animations, started on its own in play, 3 frames into its first tick.</summary>
	static SpriteScript Sheet(int aniType)
	{
		// Load drops the previous scene; the sheet is added after it, so its Start runs on the
		// next frame.
		Engine.scenes["Sheet"] = () => new GameObject("Sheet").AddComponent<Renderer>();
		Engine.Load("Sheet");
		var sheet = Engine.objects[0].AddComponent<SpriteScript>();
		sheet.TotalFrames = 4;
		sheet.TotalAnimation = 2;
		sheet.aniType = aniType;
		// Set to 0 so the sheet steps; while Pause is 1 the sheet holds its frame, as the next
		// test shows.
		Static.Pause = 0;
		// 0.067 seconds rounds to 4 frames: one runs Start, three run into the first 0.1 second
		// tick.
		GameScene.Do("wait 0.067");
		return sheet;
	}

	/// <summary>The 0-based frame shown after each of the next ticks of 0.1 s.</summary>
	static string Ticks(SpriteScript sheet, int ticks)
	{
		var frames = "";
		for (int i = 0; i < ticks; i++)
		{
			GameScene.Do("wait 0.1");
			// offset.x times the frame count gives the frame: 0.75 × 4 = 3.
			frames += Math.Round(sheet.renderer.material.mainTextureOffset.x * sheet.TotalFrames);
		}
		return frames;
	}

	[Fact]
	public void StarCoinLoopsItsSpriteSheetInPlay()
	{
		Start();
		Do("click Start", "tap");
		Game.tmpCoin = 49;
		Do("wait 1.1");
		// Six ticks of 0.1 seconds show all four frames of the star coin.
		var frames = Enumerable.Range(0, 6).Select(i => Do("wait 0.1").Split("frame ")[1][0]);
		Assert.Equal(4, frames.Distinct().Count());
	}

	[Fact]
	public void SpriteSheetTilesItsTextureAndStepsFramesInEachMode()
	{
		var sheet = Sheet(2);
		// Four frames by two animations tile the texture in quarters across and halves down.
		Assert.Equal(new Vector2(0.25f, 0.5f), sheet.renderer.material.mainTextureScale);
		Assert.Equal(0.5f, sheet.renderer.material.mainTextureOffset.y);
		// Mode 2 loops 1, 2, 3, 0, 1; mode 3 runs up and back; mode 0 holds; mode 1 plays once to
		// frame 3, falls back to 0 and sets aniType to 0.
		Assert.Equal("12301", Ticks(sheet, 5));
		Assert.Equal("1232101", Ticks(Sheet(3), 7));
		Assert.Equal("000", Ticks(Sheet(0), 3));
		var once = Sheet(1);
		Assert.Equal("123000", Ticks(once, 6));
		Assert.Equal(0, once.aniType);
	}

	[Fact]
	public void SpriteSheetRewindsHoldsWaitsOutAPauseResumesAndStartsOver()
	{
		var sheet = Sheet(2);
		Assert.Equal("12", Ticks(sheet, 2));
		sheet.aniRewind = true;
		// With aniRewind set, the next ticks step back from 2 to 1 and 0, then forward again to 1
		// and 2.
		Assert.Equal("1012", Ticks(sheet, 4));
		Static.Pause = 1;
		Assert.Equal("22", Ticks(sheet, 2));
		Static.Pause = 0;
		sheet.aniFrame = 4;
		Assert.Equal("33", Ticks(sheet, 2));
		sheet.aniFrame = 0;
		Assert.Equal("33", Ticks(sheet, 2));
		sheet.Repeat();
		GameScene.Do("wait 0.05");
		Assert.Equal("01", Ticks(sheet, 2));
		sheet.aniSpeed = 0.2f;
		GameScene.Do("wait 0.017");
		Assert.Equal(0, sheet.renderer.material.mainTextureOffset.x);
		GameScene.Do("wait 0.3");
		// currentAni 2, the second animation, moves the offset to y 0, below the first animation's
		// 0.5.
		sheet.currentAni = 2;
		GameScene.Do("wait 0.017");
		Assert.Equal(new Vector2(0, 0), sheet.renderer.material.mainTextureOffset);
	}
}
