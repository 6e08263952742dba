/*
 * Runs the loading screen. Awake sets up the UI and registers the scene's "GAv3" tracker with
 * GameAnalytics. Start marks the launch as good, logs the screen and calls OnComplete. OnComplete
 * counts finished modules and either starts the next AssetBundleLoader download or loads the
 * "menu" scene. While a download runs, Update writes its progress into the text. An error shows
 * the loader's message and a retry button, and OnRetry fetches the same module again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LoaderScript : MonoBehaviour {

	/// <summary>
	/// Counts modules done. It starts at 0, and the direct OnComplete call from Start adds the
	/// first one.
	/// </summary>
	private int DownloadedCount;

	/* --- UI Components --- */

	public GameObject LoadingText;
	public GameObject RetryButton;

	/// <summary>
	/// {0} is the module being fetched (1-based), {1} is ModulesCount and {2} is the percent done.
	/// </summary>
	private string DownloadingMessage = "Downloading {0} of {1}: {2}% complete";
	private string CompleteMessage = "Download complete, starting...";

	/* --- URLs --- */

	private string BundleURL = "https://downloads.example/bundle";

	/*  --- Other Classes --- */

	private AssetBundleLoader downloader;


	/* --- Methods --- */

	private static int ModulesCount = 1;

	void Awake()
	{
		// prepare UI Component
		this.RetryButton.SetActive(false);
		// With ModulesCount at 1 this shows "Downloading 1 of 1: 0% complete".
		LoadingText.GetComponent<Text>().text = string.Format(DownloadingMessage, 1, ModulesCount, 0);

		// initialise Count
		this.DownloadedCount = 0;
		
		// initialise Google Analytics
		GameAnalytics.SetInstance(GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>()); 
	
	}

	void Start () {

		// mark that the game launched successfully (options exit procedure upon fail)
		GlobalData.StartedProperly = true;

		// record this screen
		GameAnalytics.GetInstance().LogScreen(GameAnalytics.SCR_LOADING);

		// With ModulesCount 1, this call makes DownloadedCount 1, which is not less than 1, so the
		// menu loads without any download starting.
		this.OnComplete();
	
	}


	/* --- Methods --- */
	private void StartDownloadingNextModule(){
	
		// A new loader is made for each module and for each retry, and this script subscribes to
		// that loader's completion and error events.
		this.downloader = new AssetBundleLoader();
		this.downloader.OnComplete += this.OnComplete;
		this.downloader.OnError += this.OnError;
		this.downloader.StartDownload(String.Format(this.BundleURL, DownloadedCount+1), this);
	
	}

	void Update()
	{
		if (null != this.downloader){
			if (this.downloader.Status == AssetBundleLoader.DownloadStatus.DOWNLOADING ){
				// show progress 
				this.LoadingText.GetComponent<Text>().text = string.Format(
					this.DownloadingMessage, this.DownloadedCount+1, ModulesCount, Math.Round(this.downloader.GetProgress()*100)
					);
			}
		}
	}
	
	/* --- Event Listeners --- */

	private void OnComplete(){

		this.DownloadedCount++;
		// With ModulesCount 3, the first call (from Start) makes the count 1 and starts module 2.
		// The next completion makes it 2 and starts module 3. The one after that makes it 3 and
		// loads the menu.
		if (this.DownloadedCount < ModulesCount){
			this.StartDownloadingNextModule();
		}else{
			this.LoadingText.GetComponent<Text>().text = this.CompleteMessage;
			Application.LoadLevel("menu");
		}

	}

	private void OnError(){

		// display error
		this.LoadingText.GetComponent<Text>().text = this.downloader.GetErrorMessage();
		this.RetryButton.SetActive(true);
		
		// play sound
		GameObject.Find("SoundFX").GetComponent<AudioSource>().Play();
		GameAnalytics.GetInstance().LogEvent(GameAnalytics.CAT_ERRORS, GameAnalytics.ACT_ERR_DOWNLOAD, string.Empty, 0);

	}

	/// <summary>
	/// Public so the retry button can call it. DownloadedCount is unchanged, so the same module
	/// number is downloaded again.
	/// </summary>
	public void OnRetry(){
		// hide download button
		this.RetryButton.SetActive(false);
		this.StartDownloadingNextModule();
	}



}
