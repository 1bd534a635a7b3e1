/*
 * Opens the Android share sheet with a fixed subject and store link, and opens store and
 * social-media pages through Application.OpenURL. Each public method does one such action and
 * keeps no state.
 */
using System.Collections;
using UnityEngine;

public class ShareAndRate : MonoBehaviour
{

    private string subject = "Lion Stampede: Jungle Mission";
       private string body = "https://play.google.com/store/apps/details?id=com.example.jungle";

    public void OnAndroidTextSharingClick()
    {
        // The intent is built in a coroutine after WaitForEndOfFrame, so the share sheet opens
        // once the current frame has finished.
        StartCoroutine(ShareAndroidText());
    }

    IEnumerator ShareAndroidText()
    {
        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // setAction and putExtra return the Intent itself, which is why these calls are typed to
        // return a Java object although the result is dropped.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // The chooser wraps the send intent and is started from Unity's current activity, so the
        // user picks the receiving app.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }

    public void OniOSTextSharingClick()
    {
    }

    public void RateUs(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jungle");
    }
    public void moregames(){
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }
    public void facebooklink(){
        Application.OpenURL("https://www.facebook.com/ExampleGames/");
    }
    public void Instagramlink(){
        Application.OpenURL("https://www.instagram.com/examplegames/");
    }
    public void twitterlink(){
        Application.OpenURL("https://twitter.com/ExampleGames");
    }

}
