/*
 * Runs each level's tutorial through a real Game. TutorialScene stores the level in PlayerPrefs
 * and builds the board. It adds the tutorial object named after the level, the texts and the mask,
 * and runs one frame so Game.Start hands the tutorial its GameStarted call. Clicks then reach the
 * tutorial through Game's Selected setter, RemovedPair and OnUndo.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest {

	private Game game;

	/// <summary>
	/// The level's scene with its tutorial object, texts, mask and a row of free pairs.
	/// </summary>
	private ButtonItem[] TutorialScene<T>(int number) where T : TutorialScript, new(){
		// The object initializer writes both values through to PlayerPrefs, and the instance
		// itself is dropped. The open level is set first because the level is held at or below it.
		new PlayerData { OpenLevelNumber = number, LevelNumber = number };
		this.game = Board();
		new GameObject("tutorial" + number).AddComponent<T>();
		// The texts are plain objects that the tutorial finds by name.
		foreach (string text in new string[] {"TutorialText1", "TutorialText2", "TutorialText3", "TutorialText4", "TutorialTextOops"}) new GameObject(text);
		new GameObject("TutorialMask").AddComponent<SpriteRenderer>();
		ButtonItem[] tiles = Row();
		Engine.Frame(0.1f);
		return tiles;
	}

	/// <summary>
	/// Selects the first tile, then removes the given number of pairs; only the last step saves the flag.
	/// </summary>
	private void Finishes<T>(int number, int pairs) where T : TutorialScript, new(){
		ButtonItem[] tiles = this.TutorialScene<T>(number);
		Assert.NotNull(GameObject.Find("TutorialMask"));
		// Max(1, 2 * pairs) gives one click for a tutorial that ends at its first selection. For
		// three pairs it gives six clicks, which pair up as 0 with 1, 2 with 3 and 4 with 5
		// because faces follow i / 2. The flag is checked before each click, so only the final one
		// may save it.
		for (int i = 0; i < System.Math.Max(1, 2 * pairs); i++) {
			Assert.False(new PlayerData().IsTutorialFinished("tutorial" + number));
			Click(tiles[i]);
		}
		Assert.True(new PlayerData().IsTutorialFinished("tutorial" + number));
		// Find skips inactive objects, so a null result here means the mask was hidden.
		Assert.Null(GameObject.Find("TutorialMask"));
	}

	[Fact]
	public void TutorialOneEndsAfterASelectionAndThreePairs(){
		this.Finishes<TutorialScript1>(1, 3);
	}

	[Fact]
	public void TutorialTwoEndsAfterASelectionAndTwoPairs(){
		this.Finishes<TutorialScript2>(2, 2);
	}

	[Fact]
	public void TutorialThreeEndsAfterTwoPairs(){
		this.Finishes<TutorialScript3>(3, 2);
	}

	[Fact]
	public void TutorialFourEndsAfterThreePairs(){
		this.Finishes<TutorialScript4>(4, 3);
	}

	[Fact]
	public void TutorialFiveEndsAtTheFirstSelection(){
		this.Finishes<TutorialScript5>(5, 0);
	}

	[Fact]
	public void AFinishedTutorialIsNotDrivenAgain(){
		// Game.Start skips a tutorial that is already flagged as finished. A pair removed
		// afterwards is expected to leave the first text shown and the second one not shown.
		PlayerPrefs.SetInt("tutorial1", 1);
		ButtonItem[] tiles = this.TutorialScene<TutorialScript1>(1);
		Click(tiles[0], tiles[1]);
		Assert.NotNull(GameObject.Find("TutorialText1"));
		Assert.Null(GameObject.Find("TutorialText2"));
	}

	[Fact]
	public void TutorialTwoShowsOopsForTheProbePairAndUndoReturnsToTheFirstPrompt(){
		this.TutorialScene<TutorialScript2>(2);
		// Both tiles carry the name "tutorial2_b" and face 9. At x 20 and 22 they are free and
		// match each other.
		ButtonItem a = Tile("tutorial2_b", 9, 20, 0, 0), b = Tile("tutorial2_b", 9, 22, 0, 0);
		GameObject text1 = GameObject.Find("TutorialText1");
		Click(a, b);
		Assert.NotNull(GameObject.Find("TutorialTextOops"));
		Assert.False(text1.activeSelf);
		// Undo is expected to restore both tiles, show the first text again and hide the oops
		// text.
		this.game.OnUndo();
		Assert.True(text1.activeSelf && a.gameObject.activeSelf && b.gameObject.activeSelf);
		Assert.Null(GameObject.Find("TutorialTextOops"));
	}

	[Fact]
	public void TutorialTwoHidesOopsWhenADifferentPairFollowsTheProbePair(){
		ButtonItem[] tiles = this.TutorialScene<TutorialScript2>(2);
		// A different pair after the named one is expected to move on to the third text and hide
		// the oops text.
		Click(Tile("tutorial2_b", 9, 20, 0, 0), Tile("tutorial2_b", 9, 22, 0, 0), tiles[0], tiles[1]);
		Assert.NotNull(GameObject.Find("TutorialText3"));
		Assert.Null(GameObject.Find("TutorialTextOops"));
	}

	[Fact]
	public void UndoRestoresTheLastPairUntilNoUndoIsLeft(){
		// Only one undo is allowed. No tutorial object exists and PlayerPrefs holds no level, so
		// the analytics label is expected as lvl1.
		PlayerPrefs.SetInt("UndoPlayerCounter", 1);
		Game game = Board();
		ButtonItem[] tiles = Row();
		Engine.Frame(0.1f);
		Click(tiles[0], tiles[1], tiles[2], tiles[3]);
		// Undo pops the last pair removed, tiles 2 and 3, and leaves 0 and 1 hidden.
		game.OnUndo();
		Assert.True(tiles[2].gameObject.activeSelf && tiles[3].gameObject.activeSelf);
		Assert.Equal(0, new PlayerData().UndoCounter);
		Assert.Contains("GAMEPLAY / game undo move / lvl1", this.Log);

		// With no undos left, nothing is restored and a no-undo event is logged instead.
		game.OnUndo();
		Assert.False(tiles[0].gameObject.activeSelf || tiles[1].gameObject.activeSelf);
		Assert.Contains("GAMEPLAY / game no undo left / lvl1", this.Log);
	}
}
