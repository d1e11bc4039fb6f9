using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Saves a full-screen PNG and opens the Android share sheet with it and a text of the best stats.
/// </summary>
public class ShareScreenShot : MonoBehaviour
{
    public GameObject ImgCapture;

    public string AndroidUrl ="https://play.google.com/store/apps/details?id=Stickman.Dismouting.StickmanShooter.ZombieGame&hl=en";

    public string subject = "Stickman Shooter -Dismouting Zombie";

    public static ShareScreenShot instance;

    private bool isProcessing = false;

    private string shareScore;
    private string shareDistance;
    private string shareTotalCoins;

    float width;
    float height;
    float offsetX;
    float offsetY;
    string destination;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
		
		ImgCapture.SetActive(false);
    }
    public void ButtonShare()
    {
		SoundController.Sound.CameraSound();
		
	   // Stats are read at click time, before the capture starts.
	   shareScore = string.Empty + DataManager.Instance.BestScore;
       shareDistance = string.Empty + DataManager.Instance.BestDistance;
       shareTotalCoins = string.Empty + DataManager.Instance.Coins;

		// StartCoroutine runs up to the first yield at once, so isProcessing is already true when
		// this returns; a second click is ignored until sharing ends.
		if (!isProcessing)
        {
            StartCoroutine(ShareScreenshot());
            // Shown after the coroutine starts but before the frame ends, so it appears in the
            // capture. ShareMethode hides it again.
            ImgCapture.SetActive(true);
        }
    }
    public IEnumerator ShareScreenshot()
    {
        // Factors of 1 and 0 capture the whole screen from the bottom-left corner.
        width = Screen.width * 1.0f;
        height = Screen.height * 1.0f;
        offsetX = Screen.width * 0.0f;
        offsetY = Screen.height * 0.0f;

        isProcessing = true;
        //wait for graphics to render
        yield return new WaitForEndOfFrame();

        //create a texture to pass to encoding
        Texture2D screenTexture = new Texture2D((int)width, (int)height, TextureFormat.RGB24, true);

        //put buffer into texture
        screenTexture.ReadPixels(new Rect(offsetX, offsetY, width, height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        // A texture's native memory is not freed with the script's reference, so it goes once encoded.
        Destroy(screenTexture);

        // Named by local time to the second, so two shares within one second write the same file.
        destination = Path.Combine(Application.persistentDataPath,System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+".png");

        File.WriteAllBytes(destination, dataToSave);
		
		ShareMethode();

        isProcessing = false;
    }

	void ShareMethode()
	{
        ImgCapture.SetActive(false);
		// In the editor the file is still written, but no share is sent.
		if (!Application.isEditor)
			{
					// Call Social share
					AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
					AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
					intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
					AndroidJavaClass fileProviderClass = new AndroidJavaClass("androidx.core.content.FileProvider");

					// Android 7 and newer refuse a file:// URI in an intent, so the file goes out as a content:// URI
					// of the FileProvider that Plugins/Android declares, with leave to read it.
					AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
					AndroidJavaObject uriObject = fileProviderClass.CallStatic<AndroidJavaObject>("getUriForFile", currentActivity, Application.identifier + ".fileprovider", new AndroidJavaObject("java.io.File", destination));
					intentObject.Call<AndroidJavaObject>("addFlags", intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));



					// Set Extra information for sharing
					intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
					intentObject.Call<AndroidJavaObject>("setType", "text/plain");
					intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Have you ever played? Stickman Shooter-Beat zombie dismouting -become epic stickman warriors |My Best Score| " + shareScore + " ||My Best Distance|" + shareDistance + " ||My Total Coins|" + shareTotalCoins + " download " + AndroidUrl);
					intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
					// Only the last setType counts, so the intent goes out as image/png, the file's format.
					intentObject.Call<AndroidJavaObject>("setType", "image/png");

					currentActivity.Call("startActivity", intentObject);
			}
	}
}
