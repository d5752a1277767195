/*
 * Opens Android's share chooser with a plain-text message through Unity's Java bridge, using
 * either the text passed in or a line quoting the stored Best score. Both methods build an
 * ACTION_SEND intent, wrap it in a chooser titled Share, and start it from Unity's current
 * activity.
 */
using UnityEngine;

public class ShareText : MonoBehaviour {
	public void DoShare(string text){	// string share method
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
     AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
     AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
    // The Intent builder calls return the intent itself, hence Call<AndroidJavaObject>.
    intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
    intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
    intentObject.Call<AndroidJavaObject>("setType", "text/plain");
     // The chooser is started from the running activity, which UnityPlayer exposes as
     // currentActivity.
     AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
     AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share");
    currentActivity.Call("startActivity", jChooser);
	}


	public void DoShareBest(){		// best share method
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
     AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
     AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
    intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
    // Best is read at call time, so the message carries the latest stored score.
    intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "I just scored " + PlayerPrefs.GetInt("Best").ToString() + " points in #JustSlide! Can you beat me?");
    intentObject.Call<AndroidJavaObject>("setType", "text/plain");
     AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
     AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share");
    currentActivity.Call("startActivity", jChooser);
	}
}
