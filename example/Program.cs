// The start: does the engine's part (builds the scenes, runs frames) and prints what the player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// The fields are shared with Click, which prints the board after each simulated click.
	/// </summary>
	private static Game game;
	private static ButtonItem[] tiles;
	private static GameObject[] texts;
	private static SpriteRenderer mask;

	public static void Main(){
		/* --- Loading scene --- */

		new GameObject("GAv3").AddComponent<GoogleAnalyticsV3>().gameObject.AddComponent<DoNotDestroy>();
		new GameObject("Billing").AddComponent<InappBilling>().gameObject.AddComponent<DoNotDestroy>();
		Text loadingText = new GameObject("LoadingText").AddComponent<Text>();
		GameObject retryButton = new GameObject("RetryButton");
		new GameObject("SoundFX").AddComponent<AudioSource>();
		LoaderScript loader = new GameObject("Loader").AddComponent<LoaderScript>();
		loader.LoadingText = loadingText.gameObject;
		loader.RetryButton = retryButton;

		// Each frame advances the clock by 0.1 s. The loop stops as soon as the loader has
		// switched to "menu", or after 100 frames if it never does.
		for (int i = 0; i < 100 && Application.loadedLevelName != "menu"; i++) Engine.Frame(0.1f);
		Console.WriteLine("Loading text: " + loadingText.text);
		Console.WriteLine("Loaded level: " + Application.loadedLevelName);

		/* --- Game scene: two layers, D over B, B between A and C --- */

		Application.LoadLevel("game");
		Console.WriteLine("Player's level: " + new PlayerData().LevelNumber);
		game = new GameObject("MainScript").AddComponent<Game>();
		new GameObject("tutorial1").AddComponent<TutorialScript1>();
		texts = new int[] {1, 2, 3, 4}.Select(n => new GameObject("TutorialText" + n)).ToArray();
		mask = new GameObject("TutorialMask").AddComponent<SpriteRenderer>();
		// A, B and C sit side by side at z 1, and D at z 0 covers B, so B is blocked by D and also
		// held by A and C. E and F form a second row at y 2. The faces pair up as A with D, B with
		// E, and C with F.
		tiles = new ButtonItem[] {
			Tile("A", 1, 0, 0, 1), Tile("B", 2, 1, 0, 1), Tile("C", 3, 2, 0, 1),
			Tile("D", 1, 1, 0, 0), Tile("E", 2, 0, 2, 1), Tile("F", 3, 1, 2, 1)
		};
		// New components only get Awake and Start inside a frame, so Game.Start and its tutorial
		// lookup run here.
		Engine.Frame(0.1f);

		/* --- Clicks --- */

		Click(1);
		// B was clicked while blocked, so after that click's single frame it is read mid-shake.
		// The five frames that follow let it settle back.
		Vector3 shaken = tiles[1].transform.position;
		for (int i = 0; i < 5; i++) Engine.Frame(0.1f);
		Console.WriteLine("  B shook to ({0:0.00}, {1:0.00}) and is back at ({2}, {3})", shaken.x, shaken.y, tiles[1].transform.position.x, tiles[1].transform.position.y);
		// A is selected, deselected and selected again. Then C, whose face differs, clears the
		// selection. A with D removes a pair, which frees B, and the pairs B with E and C with F
		// empty the board.
		foreach (int index in new int[] {0, 0, 0, 2, 0, 3, 1, 4, 2, 5}) Click(index);
		Console.WriteLine("tutorial1 saved as finished: " + new PlayerData().IsTutorialFinished("tutorial1"));
	}

	private static ButtonItem Tile(string name, int face, float x, float y, float z){
		GameObject obj = new GameObject(name);
		obj.AddComponent<Renderer>();
		obj.transform.position = new Vector3(x, y, z);
		ButtonItem tile = obj.AddComponent<ButtonItem>();
		tile.Face = face;
		return tile;
	}

	private static void Click(int index){
		// SendMessage calls OnMouseDown on every component of the tile, standing in for a real
		// click.
		tiles[index].gameObject.SendMessage("OnMouseDown");
		Engine.Frame(0.1f);
		// Shows the first active tutorial text, or "none" when all of them are hidden.
		GameObject text = texts.FirstOrDefault(t => t.activeSelf);
		Console.WriteLine("Click {0} (face {1}): selected {2}; tiles left: {3}; tutorial text: {4}; mask: {5}", tiles[index].name, tiles[index].Face,
			(null == game.Selected) ? "none" : game.Selected.name,
			string.Join(" ", tiles.Where(t => t.gameObject.activeSelf).Select(t => t.name)),
			(null == text) ? "none" : text.name, mask.gameObject.activeSelf ? "order " + mask.sortingOrder : "hidden");
	}
}
