/*
 * Plays each job through the levels as play composes them, driven by the stand-in's press, click,
 * key and frames, then the rules that the jobs rest on. The human's picks are clicked; the
 * computer's random picks are replaced after its pick where a test needs them known.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static engine and menu state, which is why the assembly turns off parallel runs;
/// each test starts by composing a level, which clears the previous level's objects.
/// </summary>
public class GameTests
{
	/// <summary>
	/// None of these cards makes the human's token wait for a spot, so PlayRound can be called with
	/// no spots; a wait for a move would read past the empty array and fail the test.
	/// </summary>
	static readonly string[] harmless = { "Defense", "AttackBuff", "Stun" };

	/// <summary>
	/// Find returns only active objects, so a name that is missing or inactive makes this throw
	/// rather than return null.
	/// </summary>
	static T Get<T> (string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static PlayerDetails[] Players
	{
		get { return Get<MainLoop>("MainLoop").Players; }
	}

	/// <summary>
	/// These are the player's three cards for the round, in play order.
	/// </summary>
	static CardId[] Cards (PlayerDetails details)
	{
		return Enumerable.Range(0, 3).Select(details.GetCard).ToArray();
	}

	static void StartGame (bool gaigant)
	{
		// The static side must be set before the level is composed, so that GameLoop starts with
		// it already in place.
		MainMenu.IsPlayerGaigant = gaigant;
		Levels.Start("GameLoop");
	}

	/// <summary>
	/// Card names are prefixed with the human's side, so when the human plays Rolebbits, "Stun"
	/// clicks RolebbitsStun. Every click also runs one frame.
	/// </summary>
	static void Pick (string[] human, params CardId[] computer)
	{
		Engine.Wait(0.1f);
		Engine.Click("OkButton");
		foreach (string card in human)
		{
			Engine.Click((MainMenu.IsPlayerGaigant ? "Gaigant" : "Rolebbits") + card);
		}
		Engine.Click("OkButton");
		if (computer.Length > 0)
		{
			// This runs only after the second OK ends the pick, so it replaces the computer's
			// random cards with the listed ones.
			Players[1].SetCards(computer);
		}
	}

	/// <summary>
	/// Runs frames until the next round or the end of the match, clicking the next spot whenever
	/// the human's token waits for a move.
	/// </summary>
	static void PlayRound (params string[] nodes)
	{
		MainLoop mainLoop = Get<MainLoop>("MainLoop");
		Graph board = Get<Graph>("Board");
		// A round ends when CurrentTurn changes or when the level leaves GameLoop.
		int firstTurn = mainLoop.CurrentTurn, next = 0;
		for (int frames = 0; Engine.Level == "GameLoop" && mainLoop.CurrentTurn == firstTurn; frames++)
		{
			// A cap of 1000 frames is 20 simulated seconds at 0.02 s a frame.
			Assert.True(frames < 1000, "the round stalled");
			if (board.isMoveEnabled)
			{
				// Spots are used in order, one for each time the token waits; the click itself
				// runs the frame.
				Engine.Click(nodes[next++]);
			}
			else
			{
				Engine.Frame();
			}
		}
	}

	static int Match (bool gaigant, string[] human, CardId[] computer, params string[] nodes)
	{
		StartGame(gaigant);
		Pick(human, computer);
		PlayRound(nodes);
		// Filler rounds continue until the match leaves GameLoop; the result is the ending that
		// the match stored in MainMenu.
		while (Engine.Level == "GameLoop")
		{
			Pick(harmless, CardId.Defense, CardId.AttackBuff, CardId.Defense);
			PlayRound();
		}
		Assert.Equal("GameOver", Engine.Level);
		return MainMenu.ending;
	}

	[Fact]
	public void SplashLoadsTheMainMenuAfterItsDelay ()
	{
		Levels.Start("Splash");
		// At 0.02 s a frame this is about 95 frames; the level must still be Splash at 1.9 s and
		// must be MainMenu after another 0.2 s.
		Engine.Wait(1.9f);
		Assert.Equal("Splash", Engine.Level);
		Assert.Contains("texture Splash (0, 0, 1024, 768)", Engine.Drawn);
		Engine.Wait(0.2f);
		Assert.Equal("MainMenu", Engine.Level);
	}

	[Fact]
	public void MainMenuButtonsSetTheSideAndLoadTheirLevels ()
	{
		string[] levels = { "GameLoop", "GameLoop", "Tutorial", "Credits", "About" };
		for (int i = 0; i < levels.Length; i++)
		{
			// The ending is set to 2 beforehand, so the -1 seen after one menu frame shows that
			// the menu reset it.
			MainMenu.ending = 2;
			Levels.Start("MainMenu");
			Engine.Frame();
			Assert.Equal(-1, MainMenu.ending);
			// The five buttons are 52 px apart, starting at y 270; the first two both load
			// GameLoop, with Gaigant chosen for i = 0 and Rolebbits for i = 1.
			Engine.Press(512, 270 + i * 52);
			Assert.Equal(levels[i], Engine.Level);
			Assert.True(i > 1 || MainMenu.IsPlayerGaigant == (i == 0));
		}
	}

	[Fact]
	public void TutorialPagesWithNextAndBack ()
	{
		Levels.Start("Tutorial");
		Engine.Frame();
		Assert.Contains("texture Tutorial1 (0, 0, 1024, 768)", Engine.Drawn);
		// Two Next presses turn from page 1 to page 3, where no Next button is drawn; Back at x
		// 400 then returns to page 2.
		Engine.Press(600, 560);
		Engine.Press(600, 560);
		Engine.Frame();
		Assert.Contains("texture Tutorial3 (0, 0, 1024, 768)", Engine.Drawn);
		Assert.DoesNotContain(Engine.Drawn, drawn => drawn.StartsWith("button 'Next'"));
		Engine.Press(400, 560);
		Engine.Frame();
		Assert.Contains("texture Tutorial2 (0, 0, 1024, 768)", Engine.Drawn);
		Engine.Press(900, 40);
		Assert.Equal("MainMenu", Engine.Level);
	}

	[Fact]
	public void CreditsAndAboutGoBackToTheMenu ()
	{
		foreach (string level in new[] { "Credits", "About" })
		{
			Levels.Start(level);
			Engine.Frame();
			Assert.Contains("texture " + level + " (0, 0, 1024, 768)", Engine.Drawn);
			Engine.Press(512, 560);
			Assert.Equal("MainMenu", Engine.Level);
		}
	}

	[Fact]
	public void CardPickGivesTheComputersCardsThenTheHumansInClickOrder ()
	{
		Levels.Start("MainMenu");
		Engine.Frame();
		Engine.Press(512, 270);
		Pick(new[] { "Stun", "Move", "Attack" });
		// Three distinct real cards show that the computer's random pick never repeats a card.
		Assert.Equal(3, Cards(Players[1]).Where(card => card < CardId.Max).Distinct().Count());
		Assert.Equal(new[] { CardId.Stun, CardId.Move, CardId.Attack }, Cards(Players[0]));
		Players[1].SetCards(new[] { CardId.Defense, CardId.AttackBuff, CardId.Defense });
		PlayRound("Node1");
		// an OK click as the round ends, before the next pick starts, is no pick
		Engine.Click("OkButton");
		Pick(harmless, CardId.Defense, CardId.AttackBuff, CardId.Defense);
		// The human's cards follow the click order of harmless exactly.
		Assert.Equal(new[] { CardId.Defense, CardId.AttackBuff, CardId.Stun }, Cards(Players[0]));
		PlayRound();
	}

	[Fact]
	public void TurnsPlayEachSidesCardsInOrder ()
	{
		StartGame(true);
		Pick(new[] { "Stun", "Move", "Defense" }, CardId.Move, CardId.AttackBuff, CardId.Attack);
		Engine.Frame();
		Assert.NotNull(GameObject.Find("GaigantStun"));
		Assert.Null(GameObject.Find("GaigantMove"));
		// Only Gaigant's first card, Stun, is showing, and spot 6, where Rolebbits stands, is
		// painted with the stun material.
		Assert.Equal("EnemyStun", Get<Renderer>("Node6").material.name);
		PlayRound("Node2");
		Assert.Equal(2, Get<Player>("TokenGaigant").currNodePos);
		Assert.Equal(6, Get<Player>("TokenRolebbits").currNodePos);
		Assert.Equal(new[] { 3, 3 }, Players.Select(player => player.GetHealth()));
	}

	[Fact]
	public void RoundsSwapTheFirstTurnAndTheMatchEndsAfterTheSeventh ()
	{
		StartGame(true);
		int rounds = 0;
		while (Engine.Level == "GameLoop")
		{
			// The first turn alternates from round to round: 0, 1, 0 and so on.
			Assert.Equal(rounds % 2, Get<MainLoop>("MainLoop").CurrentTurn);
			Pick(harmless, CardId.Defense, CardId.AttackBuff, CardId.Defense);
			PlayRound();
			rounds++;
		}
		// With only filler cards the match lasts seven rounds and ends with ending 4.
		Assert.Equal(7, rounds);
		Assert.Equal(4, MainMenu.ending);
	}

	[Fact]
	public void LifePanelsFillHeartsUpToEachSidesHealth ()
	{
		StartGame(true);
		Pick(new[] { "Move", "MoveAttack", "Defense" }, CardId.AttackBuff, CardId.AttackBuff, CardId.AttackBuff);
		PlayRound("Node1", "Node4");
		Engine.Frame();
		// Hearts are 52 px apart: the left panel runs 120, 172, 224, and the right panel mirrors
		// it at 872, 820, 768. Rolebbits has lost one health, so its third heart is empty.
		Assert.Equal(new[] { "texture Heart (120, 20, 32, 32)", "texture Heart (172, 20, 32, 32)", "texture Heart (224, 20, 32, 32)",
			"texture Heart (872, 20, 32, 32)", "texture Heart (820, 20, 32, 32)", "texture EmptyHeart (768, 20, 32, 32)" },
			Engine.Drawn.Where(drawn => drawn.Contains("Heart")));
	}

	[Fact]
	public void GameOverShowsTheEndingAndAnyKeyGoesToTheMenu ()
	{
		MainMenu.ending = 2;
		Levels.Start("GameOver");
		Engine.Frame();
		// Only the texture for ending 2 is drawn.
		Assert.Equal(new[] { "texture End2 (0, 0, 1024, 768)" }, Engine.Drawn);
		Engine.Key(KeyCode.Space);
		Assert.Equal("MainMenu", Engine.Level);
	}

	[Fact]
	public void MusicPlaysWhenTheMenuAndTheGameStart ()
	{
		foreach (string level in new[] { "MainMenu", "GameLoop" })
		{
			Levels.Start(level);
			Engine.Frame();
			Assert.True(Get<AudioSource>("Music").isPlaying);
		}
	}

	[Fact]
	public void TestPlayersKeysActThenPassTheTurn ()
	{
		Levels.Start("TestPlayers");
		Engine.Frame();
		Engine.Key(KeyCode.A);
		Assert.Equal("EnemyHit", Get<Renderer>("Node6").material.name);
		// About 80 frames let each key's action finish before the next key is pressed.
		Engine.Wait(1.6f);
		Engine.Key(KeyCode.M);
		Engine.Wait(1.6f);
		Assert.Equal(0, Get<Player>("P1").currNodePos);
		// The test accepts either spot 4 or spot 5 as P2's new position.
		Assert.Contains(Get<Player>("P2").currNodePos, new[] { 4, 5 });
	}

	[Fact]
	public void GraphEdgesStandBothWaysAndNeighboursDropOccupiedSpots ()
	{
		StartGame(true);
		Engine.Frame();
		Graph board = Get<Graph>("Board");
		for (int a = 0; a < 7; a++)
		{
			for (int b = 0; b < 7; b++)
			{
				Assert.Equal(board.HasEdge(a, b), board.HasEdge(b, a));
			}
		}
		// From spot 4, the test expects spots 1 and 3 as the free neighbours.
		Assert.Equal(new[] { 1, 3 }, board.AvailableNeighbors(4));
		Assert.Equal(6, board.GetEnemyNode(0));
		Assert.Equal(0, board.GetEnemyNode(6));
	}

	[Fact]
	public void DefendingAbsorbsOneDamage ()
	{
		// The first hit is absorbed, so only three of the four hits count: after two the player is
		// still alive, and after the third it is dead.
		PlayerDetails details = new PlayerDetails();
		details.Defending = true;
		details.Damage();
		Assert.True(details.PerfectHealth());
		details.Damage();
		details.Damage();
		Assert.True(details.IsAlive());
		Assert.False(details.PerfectHealth());
		details.Damage();
		Assert.False(details.IsAlive());
	}

	[Fact]
	public void AttacksHitOnlyJoinedSpotsTwiceAfterAttackBuffAndDefenseAbsorbsOne ()
	{
		StartGame(true);
		Pick(new[] { "Attack", "Move", "MoveAttack" }, CardId.Defense, CardId.AttackBuff, CardId.AttackBuff);
		PlayRound("Node1", "Node4");
		// After the first round the computer is at health 2. After the second round the human is
		// still at 3 and the computer is at 1.
		Assert.Equal(2, Players[1].GetHealth());
		Pick(new[] { "AttackBuff", "Attack", "Defense" }, CardId.AttackBuff, CardId.Defense, CardId.AttackBuff);
		PlayRound();
		Assert.Equal(new[] { 3, 1 }, Players.Select(player => player.GetHealth()));
	}

	[Fact]
	public void AttackMoveAndMoveAttackPlayBothHalvesUnlessTheMatchIsWon ()
	{
		StartGame(true);
		Pick(new[] { "AttackMove", "AttackBuff", "MoveAttack" }, CardId.AttackBuff, CardId.AttackBuff, CardId.AttackBuff);
		// The two two-part cards use four spots between them, leaving the Gaigant token on spot 4.
		PlayRound("Node6", "Node3", "Node1", "Node4");
		Assert.Equal(4, Get<Player>("TokenGaigant").currNodePos);
		Assert.Equal(1, Players[1].GetHealth());
		Pick(new[] { "AttackMove", "Defense", "Stun" }, CardId.AttackBuff, CardId.AttackBuff, CardId.AttackBuff);
		PlayRound();
		Assert.Equal("GameOver", Engine.Level);
		Assert.Equal(0, MainMenu.ending);
	}

	[Fact]
	public void EndingsBySideAndHealth ()
	{
		foreach (bool gaigant in new[] { true, false })
		{
			string[] human = { "Move", "MoveAttack", "AttackBuff" };
			string[] nodes = gaigant ? new[] { "Node1", "Node4" } : new[] { "Node4", "Node1" };
			// For each side the two computer hands differ only in their second card. The expected
			// endings are 2 then 0 for Gaigant and 3 then 1 for Rolebbits, and the spot order is
			// mirrored between the sides.
			Assert.Equal(gaigant ? 2 : 3, Match(gaigant, human, new[] { CardId.AttackBuff, CardId.Attack, CardId.Attack }, nodes));
			Assert.Equal(gaigant ? 0 : 1, Match(gaigant, human, new[] { CardId.AttackBuff, CardId.AttackBuff, CardId.Attack }, nodes));
		}
	}

	[Fact]
	public void DeckPicksEachCardOnceAtMostThreeAndFillsEmptyPicks ()
	{
		StartGame(false);
		// Stun clicked twice counts once, and only the first three distinct cards are kept, so the
		// fifth click, Attack, is dropped.
		Pick(new[] { "Stun", "Stun", "Defense", "AttackBuff", "Attack" }, CardId.Defense, CardId.AttackBuff, CardId.Defense);
		Assert.Equal(new[] { CardId.Stun, CardId.Defense, CardId.AttackBuff }, Cards(Players[0]));
		PlayRound();
		// A single click fixes the first card; the deck fills the other two picks at random with
		// different cards.
		Pick(new[] { "Move" });
		CardId[] cards = Cards(Players[0]);
		Assert.Equal(CardId.Move, cards[0]);
		Assert.Equal(3, cards.Where(card => card < CardId.Max).Distinct().Count());
	}
}
