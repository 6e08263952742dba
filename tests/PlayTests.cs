/*
 * Drives tile clicks and blocking checks on hand-placed tiles. Each test builds a Game, places
 * tiles by position and face, and runs one frame so their Start methods have run. The assertions
 * then check the selection, the Renderer tint, whether tiles are active, and the shake position.
 */
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest {

	/// <summary>
	/// Red is the tint a selected tile is expected to carry, and White is the tint of an unselected
	/// one.
	/// </summary>
	private static readonly Color Red = new Color(1, 0, 0, 0.8f), White = new Color(1, 1, 1, 1);

	[Fact]
	public void FreeTilesAreSelectedDeselectedMatchedOrMismatched(){
		Game game = Board();
		// The tiles are 3 apart on one layer, so none of them touches another and all are free. A
		// and B share face 1.
		ButtonItem a = Tile("A", 1, 0, 0, 0), b = Tile("B", 1, 3, 0, 0), c = Tile("C", 2, 6, 0, 0);
		Engine.Frame(0.1f);
		Click(a);
		Assert.Same(a, game.Selected);
		Assert.Equal(Red, Tint(a));
		Click(a);
		Assert.Null(game.Selected);
		Assert.Equal(White, Tint(a));

		Click(a, c);
		Assert.Null(game.Selected);
		Assert.Equal(White, Tint(a));
		Assert.True(a.gameObject.activeSelf && c.gameObject.activeSelf);

		Click(a, b);
		Assert.Null(game.Selected);
		Assert.False(a.gameObject.activeSelf || b.gameObject.activeSelf);

		game.OnPause();
		Click(c);
		Assert.Null(game.Selected);
	}

	[Fact]
	public void ABlockedTileClearsTheSelectionAndShakesBackIntoPlace(){
		Game game = Board();
		// Over is 0.5 away from Under in both x and y and sits nearer the camera, so Under is
		// blocked. Free is 5 away from everything.
		ButtonItem free = Tile("Free", 1, 5, 0, 0), under = Tile("Under", 2, 0, 0, 1);
		Tile("Over", 3, 0.5f, 0.5f, 0);
		Engine.Frame(0.1f);
		Click(free, under);
		Assert.Null(game.Selected);
		Assert.Equal(White, Tint(free));
		Engine.Frame(0.1f);
		// One frame after the click, the blocked tile is expected to have moved. Four more frames
		// bring it back exactly.
		Assert.NotEqual(new Vector3(0, 0, 1), under.transform.position);
		for (int i = 0; i < 4; i++) Engine.Frame(0.1f);
		Assert.Equal(new Vector3(0, 0, 1), under.transform.position);
	}

	[Fact]
	public void ATileIsBlockedWhenCoveredOrHeldOnBothSides(){
		Game game = Board();
		// Left is 0.5 higher, which still counts as the same row, so Middle is held on both sides.
		// Left itself has a neighbour on one side only.
		ButtonItem middle = Tile("Middle", 1, 1, 0, 1), left = Tile("Left", 1, 0, 0.5f, 1), right = Tile("Right", 1, 2, 0, 1);
		ButtonItem covered = Tile("Covered", 1, 5, 0, 1), top = Tile("Top", 1, 5.5f, 0.5f, 0);
		Assert.True(game.IsBlocked(middle));
		Assert.False(game.IsBlocked(left));
		Assert.True(game.IsBlocked(covered));
		Assert.False(game.IsBlocked(top));
		// An inactive tile is left out of FindObjectsOfType, so Middle is now held on one side
		// only.
		right.gameObject.SetActive(false);
		Assert.False(game.IsBlocked(middle));
	}
}
