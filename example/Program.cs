// The start: does the engine's part (builds the scenes, runs frames) and prints what the player would see.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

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

		for (int i = 0; i < 100 && Application.loadedLevelName != "menu"; i++) Engine.Frame(0.1f);
		Console.WriteLine("Loading text: " + loadingText.text);
		Console.WriteLine("Loaded level: " + Application.loadedLevelName);
	}
}
