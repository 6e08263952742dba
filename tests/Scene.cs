using System;
using System.IO;
using System.Threading;
using OnePF;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, empty settings and a fresh capture of what is printed.
/// </summary>
public abstract class SceneTest {
	private StringWriter log = new StringWriter();

	protected SceneTest(){
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		OpenIAB.Prices.Clear();
		GlobalData.StartedProperly = false;
		Application.loadedLevelName = null;
		Console.SetOut(this.log);
		GameAnalytics.SetInstance(new GameObject("GAv3").AddComponent<GoogleAnalyticsV3>());
	}

	protected string Log { get { return this.log.ToString(); } }

	/// <summary>
	/// Runs frames until done, giving downloads time to end.
	/// </summary>
	protected static void RunUntil(Func<bool> done){
		for (int i = 0; i < 500 && !done(); i++) {
			Engine.Frame(0.1f);
			Thread.Sleep(10);
		}
	}

	protected static Game Board(){
		return new GameObject("MainScript").AddComponent<Game>();
	}

	protected static ButtonItem Tile(string name, int face, float x, float y, float z){
		GameObject obj = new GameObject(name);
		obj.AddComponent<Renderer>();
		obj.transform.position = new Vector3(x, y, z);
		ButtonItem tile = obj.AddComponent<ButtonItem>();
		tile.Face = face;
		return tile;
	}

	/// <summary>
	/// Three pairs of free tiles in a row, faces 0, 0, 1, 1, 2, 2.
	/// </summary>
	protected static ButtonItem[] Row(){
		ButtonItem[] tiles = new ButtonItem[6];
		for (int i = 0; i < 6; i++) tiles[i] = Tile("tile" + i, i / 2, 2 * i, 0, 0);
		return tiles;
	}

	protected static void Click(params ButtonItem[] tiles){
		foreach (ButtonItem tile in tiles) tile.gameObject.SendMessage("OnMouseDown");
	}

	protected static Color Tint(ButtonItem tile){
		return tile.GetComponent<Renderer>().material.GetColor("_Color");
	}

	protected static LoaderScript LoadingScene(){
		new GameObject("SoundFX").AddComponent<AudioSource>();
		LoaderScript loader = new GameObject("Loader").AddComponent<LoaderScript>();
		loader.LoadingText = new GameObject("LoadingText");
		loader.LoadingText.AddComponent<Text>();
		loader.RetryButton = new GameObject("RetryButton");
		return loader;
	}
}
