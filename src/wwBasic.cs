using UnityEngine;
using System.Collections;

public class wwBasic : MonoBehaviour
{
	/// <summary>
	/// Default download address, replaced by SetDownloadURL or by any non-empty URL passed to a
	/// download call.
	/// </summary>
	public string urlDown = "http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";		// file download url
	/// <summary>
	/// Upload address, replaced by SetUploadURL or by any non-empty URL passed to an upload call.
	/// </summary>
	public string urlUp;		// file upload url
	
	/// <summary>
	/// Hold the last request of each kind, so the error and progress getters always refer to the
	/// most recent transfer.
	/// </summary>
	private WWW wwwDown, wwwUp;		// Class WWW Variable
	/// <summary>
	/// Form sent by the upload calls; only SyncTakeScreenUpload fills one, so an upload sends
	/// whatever form that call last left here, an empty one before it.
	/// </summary>
	private WWWForm wwwUpForm = new WWWForm();		// Class WWWForm Variable
	/// <summary>
	/// Starts false, so isAsyncDownloadDone reports true even before any download has been started.
	/// </summary>
	private bool asyncDownloadRunning = false;		// asyn download state check
	private bool asyncUploadRunning = false;		// asyn upload state check
	
	//===================================================
	// Default Function
	//===================================================
	void Awake()
	{
	}
	
	void Start()
	{
	}
	
	//===================================================
	// Downlaod Async
	//===================================================
	IEnumerator AsyncDown()
	{
		// Set before the first yield so a poll in the same frame already sees the download as
		// running.
		asyncDownloadRunning = true;
		wwwDown = new WWW(urlDown);
		yield return wwwDown;
		// Cleared only after the request finishes, whether or not it ended in an error.
		asyncDownloadRunning = false;
	}
	// Downlaod Sync *** Warning : Blocking Game ***
	IEnumerator SyncDown()
	{
		wwwDown = new WWW(urlDown);
		yield return wwwDown;
	}
	
	//===================================================
	// Upload Async
	//===================================================
	IEnumerator AsyncUp()
	{
		// Set before yielding so isAsyncUploadDone reads false for the whole transfer.
		asyncUploadRunning = true;
		wwwUp = new WWW(urlUp, wwwUpForm);
		yield return wwwUp;
		// Cleared on completion with or without an error; check isUploadError afterwards.
		asyncUploadRunning = false;
	}
	// Upload Sync *** Warning : Blocking Game ***
	IEnumerator SyncUp()
	{
		wwwUp = new WWW(urlUp, wwwUpForm);
		yield return wwwUp;
	}
	
	//============================================
	// Set Download Path
	//============================================
	public void SetDownloadURL(string sURL)		// set download location url (call the outside)
	{
		urlDown = sURL;
	}
	//============================================
	// Single Block Download (Sync)
	//============================================
	public bool SyncDownload(string sURL)		// download a file
	{
		// An empty string keeps the previously set URL.
		if(sURL.Length > 0)
			urlDown = sURL;
		
		// Calling SyncDown alone only built its iterator: it is run here, blocking until wwwDown is done.
		for (IEnumerator run = SyncDown(); run.MoveNext(); )
			System.Threading.SpinWait.SpinUntil(() => wwwDown.isDone);
		
        if (wwwDown.error != null)
			return false;
		else
			return true;
	}	
	//============================================
	// Background Download (Async)
	//============================================
	public void ASyncDownload(string sURL)		// download a file
	{
		// An empty string keeps the previously set URL; a null string throws here.
		if(sURL.Length > 0)
			urlDown = sURL;
		
		// Returns at once; poll isAsyncDownloadDone, then isDownloadError and GetDownloadProgress.
		StartCoroutine(AsyncDown());
	}	
	
	//===================================================
	// Get the Download State and Result
	//===================================================
	
	//============================================
	// isAsyncDownloadDone() ==> Is Download Done? 
	//============================================
	public bool isAsyncDownloadDone()		// check is Async Download
	{
		// True both before the first download and after one finishes; it does not tell these
		// apart.
		return !asyncDownloadRunning;
	}
	//============================================
	// isDownloadError() ==> Is Error on Download? 
	//============================================
	public bool isDownloadError()
	{
		// errors
		if (wwwDown.error != null)
             return true;
		
		// no errors
		return false;
	}
	//============================================
	// GetDownloadProgress() ==> Return the Progress Percent(%)
	//============================================
	public float GetDownloadProgress()		// get Download Data Progress
	{
		// Before any request exists the progress reads as zero.
		if(wwwDown == null)
			return 0.0f;
		
		return wwwDown.progress;
	}
	//============================================
	// Set Upload Path
	//============================================	
	public void SetUploadURL(string sURL)		// set Upload Web location
	{
		urlUp = sURL;
	}
	
	//===================================================
	// Upload to Web
	//===================================================
	
	//============================================
	// Single Block (Sync)
	//============================================	
	public bool SyncUpload(string sURL)
	{
		// An empty string keeps the previously set upload URL.
		if(sURL.Length > 0)
			urlUp = sURL;
		
		// Calling SyncUp alone only built its iterator: it is run here, blocking until wwwUp is done.
		for (IEnumerator run = SyncUp(); run.MoveNext(); )
			System.Threading.SpinWait.SpinUntil(() => wwwUp.isDone);
		
        if (wwwUp.error != null)
			return false;
		else
			return true;
	}	
	//============================================
	// Background (Aync)
	//============================================	
	public void ASyncUpload(string sURL)		// upload a file
	{
		// An empty string keeps the previously set upload URL.
		if(sURL.Length > 0)
			urlUp = sURL;
		
		// Returns at once; poll isAsyncUploadDone and then isUploadError.
		StartCoroutine(AsyncUp());
	}	
	
	//===================================================
	// Get the Upload State and Result
	//===================================================
	
	//============================================
	// isAsyncUploadDone() ==> Is Upload Done? 
	//============================================
	public bool isAsyncUploadDone()		// check is Async Upload
	{
		// True both before the first upload and after one finishes.
		return !asyncUploadRunning;
	}
	//============================================
	// isUploadError() ==> Is Error on Upload? 
	//============================================
	public bool isUploadError()		// check upload error
	{
		// errors
		if (wwwUp.error != null)
             return true;
		
		// no errors
		return false;
	}
	//============================================
	// GetUploadProgress() ==> Return the Progress Percent(%)
	//============================================
	public float GetUploadProgress()		// get upload progress
	{
		// Before any upload exists the progress reads as zero.
		if(wwwUp == null)
			return 0.0f;
		
		// uploadProgress runs from 0 to 1.
		return wwwUp.uploadProgress; 
	}
	
	//============================================
	// Set Upload Data Fields
	//============================================
	public void SetDataFields()
	{	
    }
	//============================================
	// Set some Information from User
	//============================================
	public void SetDataInfo()
	{			
	}
	//============================================
	// Screen to Upload Web
	//============================================
		IEnumerator SyncTakeScreenUpload(string url)
	{
		// An empty string keeps the previously set upload URL.
		if(url.Length > 0)
			urlUp = url;
		
		// We should only read the screen after all rendering is complete
    	yield return new WaitForEndOfFrame();

		// Create a texture the size of the screen, RGB24 format
		int width = Screen.width;
		// Captures the whole screen at its current pixel size; a 1280x720 screen gives a 1280x720
		// RGB image.
		int height = Screen.height;
        // No mipmaps, since the texture is only encoded and discarded.
        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		
		// Read pixels
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply pushes the read pixels into the texture before it is encoded.
        tex.Apply();

		// encode to png
		var bytes = tex.EncodeToPNG();
		// Textures are engine objects that the garbage collector does not free, so it is destroyed
		// as soon as the PNG bytes exist.
		Destroy(tex);
		
		// A new form each time, so fields from an earlier upload are never resent.
		wwwUpForm = new WWWForm();
		// Sends the frame number with the image, so the server can tell shots from different
		// frames apart.
		wwwUpForm.AddField("frameCount", Time.frameCount.ToString());
		wwwUpForm.AddBinaryData("fileUpload", bytes, "screenShot.png", "image/png");
		wwwUp = new WWW(urlUp,wwwUpForm);
       	// The boolean yielded afterwards is only an iterator value; it reaches no caller that
       	// StartCoroutine runs.
       	yield return wwwUp;
		
        if (wwwUp.error != null)
			yield return false;
		else
			yield return true;
	}	
}
