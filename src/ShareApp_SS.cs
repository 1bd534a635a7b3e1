/*
 * Gives UI buttons two kinds of Android actions: sharing a fixed subject and message through the
 * system share sheet, and opening fixed external web pages. The share button starts a coroutine
 * that builds a send intent through the Java bridge and opens a chooser from Unity's current
 * activity.
 */
using UnityEngine;
using System.Collections;

public class ShareApp_SS : MonoBehaviour {

   	string subject = "Real 3D Bottle Shooting : Offline Shooting games";
	string body    = "https://play.google.com/store/apps/details?id=com.example.bottle.shooting.game Enjoy Real 3D Bottle Shooting";

   // To share On btn
    public void OnAndroidTextSharingClick() {

		StartCoroutine (ShareAndroidText ());

	}

    // create object to share text
    IEnumerator ShareAndroidText() {

		yield return new WaitForEndOfFrame();

		AndroidJavaClass intentClass  = new AndroidJavaClass("android.content.Intent");

		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		// The intent setters return the intent itself, so each call asks for an object result that
		// is then discarded.
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

		AndroidJavaClass unity	= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject  currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		// Invoke createChooser static function of Intent class to create ans start chooser activity.
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		// Starting the chooser from the current activity hands the text to whichever app the user
		// picks.
		currentActivity.Call ("startActivity", jChooser);

	}

    /// <summary>
    /// Each link method passes one fixed address to Application.OpenURL and does not check for
    /// network access first.
    /// </summary>
    public void moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
      
    }

    public void facebooklink()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
       
    }

    public void Instagramlink()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");

    }

    public void twitterlink()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");

    }

}
