/*
 * Composes each level that the scripts load by name, as the editor's scenes would: objects,
 * parents, components and inspector values, with blank placeholder textures, materials and audio.
 */
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Engine.Compose is set before the first load because every later Application.LoadLevel also
	/// ends in Engine.Load, which calls Compose with the new name; this one hook then builds every
	/// level of the run.
	/// </summary>
	public static void Start (string level)
	{
		Engine.Compose = Compose;
		Engine.Load(level);
	}

	static void Compose (string level)
	{
		// A name that matches no case composes nothing, so the level is left empty: Engine.Load
		// has already cleared the previous level's objects.
		switch (level)
		{
		case "Splash":
			new GameObject("Splash").AddComponent<Splash>().background = Blank("Splash");
			break;
		case "MainMenu":
			new GameObject("MainMenu").AddComponent<MainMenu>().backgroundTexture = Blank("MainMenu");
			// With a null parent the Music object sits at the root, on its own, next to the menu
			// object.
			AddMusic(null);
			break;
		case "Tutorial":
			new GameObject("Tutorial").AddComponent<TutorialMenu>().backgroundTexture = new Texture[] { Blank("Tutorial1"), Blank("Tutorial2"), Blank("Tutorial3") };
			break;
		case "Credits":
		case "About":
			// Credits and About share one composition; the level name names both the object and
			// its texture, so the drawn background reads "texture Credits" or "texture About".
			new GameObject(level).AddComponent<OtherMenu>().backgroundTexture = Blank(level);
			break;
		case "GameOver":
			GameOver gameOver = new GameObject("GameOver").AddComponent<GameOver>();
			gameOver.end0Texture = Blank("End0");
			gameOver.end1Texture = Blank("End1");
			gameOver.end2Texture = Blank("End2");
			gameOver.end3Texture = Blank("End3");
			gameOver.end4Texture = Blank("End4");
			break;
		case "GameLoop":
			GameLoop();
			break;
		case "TestPlayers":
			// A bare board with two tokens, on spots 0 and 6, and no decks, loops or HUD.
			GameObject root = new GameObject("TestPlayers");
			TestPlayers testPlayers = root.AddComponent<TestPlayers>();
			Graph board = AddBoard(root);
			testPlayers.p1 = AddToken("P1", root, board, 0, Player.TokenColors.Red);
			testPlayers.p2 = AddToken("P2", root, board, 6, Player.TokenColors.Green);
			break;
		}
	}

	static void GameLoop ()
	{
		GameObject root = new GameObject("MainLoop");
		MainLoop mainLoop = root.AddComponent<MainLoop>();
		AddMusic(root);

		// The two loops are children of MainLoop, and each holds its own objects (the OK button,
		// and the board and tokens), so turning a loop object off also turns off everything under
		// it.
		mainLoop.cardsLoop = Child("CardsLoop", root);
		CardsLoop cardsLoop = mainLoop.cardsLoop.AddComponent<CardsLoop>();
		GameObject okButton = Child("OkButton", mainLoop.cardsLoop);
		okButton.AddComponent<OkButton>();
		// The renderer lets the button appear in the host's show listing; a click by name only
		// reaches it while it is active.
		okButton.AddComponent<Renderer>().material = Paint("Ok");

		mainLoop.turnsLoop = Child("TurnsLoop", root);
		TurnsLoop turnsLoop = mainLoop.turnsLoop.AddComponent<TurnsLoop>();
		Graph board = AddBoard(mainLoop.turnsLoop);
		// The tokens start at the two ends of the board: spot 0 in row 0 and spot 6 in row 4.
		turnsLoop.tokenGaigant = AddToken("TokenGaigant", mainLoop.turnsLoop, board, 0, Player.TokenColors.Red);
		turnsLoop.tokenRolebbits = AddToken("TokenRolebbits", mainLoop.turnsLoop, board, 6, Player.TokenColors.Green);

		// Each chain makes one deck object per side and stores it in three fields, so MainLoop,
		// CardsLoop and TurnsLoop all act on the same Deck and the same cards.
		mainLoop.deckGaigant = cardsLoop.cardsGaigant = turnsLoop.deckGaigant = AddDeck("Gaigant", root);
		mainLoop.deckRolebbits = cardsLoop.cardsRolebbits = turnsLoop.deckRolebbits = AddDeck("Rolebbits", root);

		GameObject hud = Child("HUD", root);
		// The flag sets both IsGaigant and isLeftPlayer, so the Gaigant panel is the left one and
		// the Rolebbits panel the right one.
		AddLife("Gaigant", hud, true);
		AddLife("Rolebbits", hud, false);
	}

	/// <summary>
	/// The seven spots, laid out in rows 0, 1-2, 3, 4-5, 6.
	/// </summary>
	static Graph AddBoard (GameObject parent)
	{
		// These are parallel arrays indexed by spot: spot i sits at (column[i] * 100, row[i] *
		// 100). For example, spot 3 has column 1 and row 2, which gives position (100, 200, 0).
		int[] column = { 1, 0, 2, 1, 0, 2, 1 };
		int[] row = { 0, 1, 1, 2, 3, 3, 4 };
		GameObject boardObject = Child("Board", parent);
		Graph board = boardObject.AddComponent<Graph>();
		board.lastClickedNode = 10;
		board.nodesObj = new GameObject[7];
		board.normalNodeMaterial = Paint("Normal");
		for (int i = 0; i < board.nodesObj.Length; i++)
		{
			board.nodesObj[i] = Child("Node" + i, boardObject);
			// Each node's id is its index in nodesObj, so an id can be used directly to look up
			// its object.
			board.nodesObj[i].AddComponent<Nodes>().nodeID = i;
			// Every node gets the one shared Normal material object, the same instance that
			// normalNodeMaterial holds.
			board.nodesObj[i].AddComponent<Renderer>().material = board.normalNodeMaterial;
			board.nodesObj[i].transform.position = new Vector3(column[i] * 100, row[i] * 100, 0);
		}
		board.availableNodeMaterial = Paint("Available");
		board.currentPlayerMaterial = Paint("CurrentPlayer");
		board.currentDefendMaterial = Paint("Defend");
		board.currentPlusOneMaterial = Paint("PlusOne");
		board.currentEnemyMaterial = Paint("EnemyHit");
		board.currentEnemyStunMaterial = Paint("EnemyStun");
		board.currentAttackFailMaterial = Paint("AttackFail");
		board.currentStunActionMaterial = Paint("StunAction");
		board.nextPlayerMaterial = Paint("NextPlayer");
		return board;
	}

	static Player AddToken (string name, GameObject parent, Graph board, int initialNode, Player.TokenColors color)
	{
		GameObject token = Child(name, parent);
		// Each token's material is named after the token, for example TokenGaigant.
		token.AddComponent<Renderer>().material = Paint(name);
		Player player = token.AddComponent<Player>();
		player.board = board;
		player.initialNode = initialNode;
		player.playerID = color;
		return player;
	}

	/// <summary>
	/// A deck whose card objects are named by side and card, such as GaigantAttack.
	/// </summary>
	static GameObject AddDeck (string side, GameObject parent)
	{
		GameObject deckObject = Child("Deck" + side, parent);
		Deck deck = deckObject.AddComponent<Deck>();
		// Card.Id.Max sets the number of slots. Each index i is cast back to Card.Id to name its
		// card, so index i always holds the card of that id.
		deck.cardsObj = new GameObject[(int)Card.Id.Max];
		for (int i = 0; i < deck.cardsObj.Length; i++)
		{
			deck.cardsObj[i] = Child(side + (Card.Id)i, deckObject);
			deck.cardsObj[i].AddComponent<StateCard>();
			deck.cardsObj[i].AddComponent<Card>();
			// Each card's material takes the card object's name, for example GaigantAttack.
			deck.cardsObj[i].AddComponent<Renderer>().material = Paint(deck.cardsObj[i].name);
		}
		return deckObject;
	}

	static void AddLife (string side, GameObject hud, bool isGaigant)
	{
		PlayerLife life = Child("Life" + side, hud).AddComponent<PlayerLife>();
		life.IsGaigant = isGaigant;
		life.isLeftPlayer = isGaigant;
		// Only these HUD textures get explicit sizes; every other Blank texture takes the full
		// 1024 by 768 default.
		life.backGroundTexture = Blank(side + "Panel", 256, 84);
		life.playerTexture = Blank(side + "Portrait", 64, 64);
		life.hartTexture = Blank("Heart", 32, 32);
		life.emptyHartTexture = Blank("EmptyHeart", 32, 32);
	}

	static void AddMusic (GameObject parent)
	{
		GameObject music = Child("Music", parent);
		music.AddComponent<AudioSource>();
		music.AddComponent<PlaySound>();
	}

	static GameObject Child (string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		// A null parent leaves the object at the root, where only its own active flag decides
		// whether it is active in the hierarchy.
		child.transform.parent = parent == null ? null : parent.transform;
		return child;
	}

	static Texture Blank (string name, int width = 1024, int height = 768)
	{
		// Each call makes a new object, so two textures or materials with the same name are still
		// separate instances.
		return new Texture { name = name, width = width, height = height };
	}

	static Material Paint (string name)
	{
		return new Material { name = name };
	}
}
