/*
 * Covers what happens before play. This includes the loading scene switching to the menu, download
 * completion and failure, and the retry path. It also covers the billing price, survival across a
 * level load, and the flying-button animation clean-up. Downloads use real file URIs, so these
 * tests wait through RunUntil instead of a fixed number of frames.
 */
using System;
using System.IO;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartupTests : SceneTest {

	[Fact]
	public void LoadingScreenOpensTheMenu(){
		// A single frame is expected to finish the loading screen: the text, the StartedProperly
		// flag, the analytics screen and the switch to "menu".
		Text text = LoadingScene().LoadingText.GetComponent<Text>();
		Engine.Frame(0.1f);
		Assert.Equal("Download complete, starting...", text.text);
		Assert.True(GlobalData.StartedProperly);
		Assert.Contains("Analytics screen: loading", this.Log);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void DownloadsEndInCompletionOrErrorAndRetryShowsTheError(){
		// The temporary file exists, so its download completes. The ".missing" path does not exist
		// and gives an error that names it.
		string file = Path.GetTempFileName();
		MonoBehaviour owner = new GameObject("Owner").AddComponent<DoNotDestroy>();
		AssetBundleLoader found = new AssetBundleLoader(), missing = new AssetBundleLoader();
		bool complete = false, error = false;
		found.OnComplete += () => complete = true;
		missing.OnError += () => error = true;
		found.StartDownload(new Uri(file).AbsoluteUri, owner);
		missing.StartDownload(new Uri(file + ".missing").AbsoluteUri, owner);
		RunUntil(() => complete && error);
		Assert.Equal(AssetBundleLoader.DownloadStatus.COMPLETE, found.Status);
		Assert.Equal(AssetBundleLoader.DownloadStatus.ERROR, missing.Status);
		Assert.Contains(".missing", missing.GetErrorMessage());

		// the loading scene stays after the menu loads, so its retry button can be pressed
		LoaderScript loader = LoadingScene();
		// SoundFX is kept as well because the check below expects its AudioSource to be playing
		// after the retry fails.
		UnityEngine.Object.DontDestroyOnLoad(loader);
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("SoundFX"));
		Engine.Frame(0.1f);
		// OnRetry hides the button at once. It is expected to reappear once the retried download
		// fails, with the error in the loading text, the sound playing and an error event logged.
		loader.OnRetry();
		Assert.False(loader.RetryButton.activeSelf);
		RunUntil(() => loader.RetryButton.activeSelf);
		Assert.Contains("downloads.example", loader.LoadingText.GetComponent<Text>().text);
		Assert.True(GameObject.Find("SoundFX").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("ERRORS / ERROR startup download", this.Log);
	}

	[Fact]
	public void BillingLogsItsAbsenceOrSetsTheStorePrice(){
		// With no price set in OpenIAB, billing is expected to log an error during its first
		// frame.
		new GameObject("Billing").AddComponent<InappBilling>();
		Engine.Frame(0.1f);
		Assert.Contains("ERRORS / ERROR no billing", this.Log);

		// The reset removes the first Billing object, so only the second one reads the price.
		Engine.Reset();
		OpenIAB.Prices["premium_donate_pack"] = "1.99 EUR";
		new GameObject("Billing").AddComponent<InappBilling>();
		Engine.Frame(0.1f);
		Assert.Equal("1.99 EUR", GlobalData.StorePrice);
	}

	[Fact]
	public void OnlyDoNotDestroyObjectsSurviveALevelLoad(){
		// The frame runs DoNotDestroy's lifecycle methods, which in this engine happen only inside
		// Engine.Frame, before the level load.
		new GameObject("Kept").AddComponent<DoNotDestroy>();
		new GameObject("Other");
		Engine.Frame(0.1f);
		Application.LoadLevel("game");
		Assert.NotNull(GameObject.Find("Kept"));
		Assert.Null(GameObject.Find("Other"));
	}

	[Fact]
	public void FlyingButtonsDestroyTheAnimatedObjectOnStateExit(){
		Animator animator = new GameObject("Flying").AddComponent<Animator>();
		// OnStateExit is expected to destroy the animator's object, so Find no longer sees it.
		new flying_buttons().OnStateExit(animator, new AnimatorStateInfo(), 0);
		Assert.Null(GameObject.Find("Flying"));
	}
}
