/*
 * Runs one WWW download as a coroutine on a MonoBehaviour that the caller supplies. Status moves
 * from NOT_STARTED to DOWNLOADING, then to COMPLETE or ERROR. GetProgress and GetErrorMessage read
 * the WWW, so they give 0 and null until StartDownload has run.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Downloads one address through WWW in a coroutine of its owner, then raises OnComplete or OnError.
/// </summary>
public class AssetBundleLoader {

	public enum DownloadStatus {NOT_STARTED, DOWNLOADING, COMPLETE, ERROR};

	public DownloadStatus Status = DownloadStatus.NOT_STARTED;

	public event Action OnComplete;
	public event Action OnError;

	private WWW www;

	/* --- Methods --- */

	public void StartDownload(string url, MonoBehaviour owner){
		owner.StartCoroutine(this.Download(url));
	}

	private IEnumerator Download(string url){
		this.www = new WWW(url);
		this.Status = DownloadStatus.DOWNLOADING;
		// The coroutine pauses here until the WWW is done, then goes on to set the final status.
		yield return this.www;

		// A null or empty error counts as success. An event with no subscriber is skipped, but
		// Status is still set.
		if (string.IsNullOrEmpty(this.www.error)){
			this.Status = DownloadStatus.COMPLETE;
			if (null != this.OnComplete) this.OnComplete();
		}else{
			this.Status = DownloadStatus.ERROR;
			if (null != this.OnError) this.OnError();
		}
	}

	public float GetProgress(){
		return (null == this.www) ? 0 : this.www.progress;
	}

	public string GetErrorMessage(){
		return (null == this.www) ? null : this.www.error;
	}
}
