/*
 * Draws an on-screen ScreenShot button that captures the screen to screenshot.png. It waits until
 * the file appears under persistentDataPath, then passes that file's path to a static Android Java
 * method that saves it to the gallery.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Test2 : MonoBehaviour {
    public const string STATISTIC_SCREENSHOT = "screenshot.png";

    void OnGUI()
    {
        if (GUI.Button(new Rect(0,0,300,150), "ScreenShot"))
        {
            Debug.Log("screenShot start");
            StartCoroutine(StartScreenShot());
        }
    }

    public static IEnumerator StartScreenShot() {
        Debug.Log("screenShot start");
        Debug.Log("----------------");
        ScreenCapture.CaptureScreenshot(STATISTIC_SCREENSHOT);
        // Polls every 0.05 seconds because the capture is written later, not during this call.
        // There is no limit on how long it waits.
        while (!IsFileExist(STATISTIC_SCREENSHOT))
        {
            //chekc screenshot exist
            yield return new WaitForSeconds(0.05f);
        }

        try
        {
            string android_run_manager = "com.taidous.saveimagetogallary.MainActivity";
            string android_run_manager1 = "com.orvnge.img_to_photo.MainActivity";
            AndroidJavaClass javaClassInfo = new AndroidJavaClass(android_run_manager);
            Debug.Log("screenShot in android");
            if (javaClassInfo != null)
            {
                Debug.Log("testActivityClass note null");

                // The path is built from the same directory that the wait loop checked.
                object[] obj = new object[] { Test2.GetDefaultFilePath() + "/" + STATISTIC_SCREENSHOT };

                javaClassInfo.CallStatic("SaveImageToGallery", obj);
            }
        }
        catch (System.Exception ex)
        {
            // A failure to create the Java class or to make the call is only logged, and the
            // coroutine then ends.
            Debug.LogError(ex);
        }
    }

    public static string GetDefaultFilePath()
    {
        return Application.persistentDataPath + "/";
    }
    public static bool IsFileExist(string name)
    {
        return IsFileExistByPath(GetDefaultFilePath() + name);
    }

    /// <summary>
    /// Returns whether a file exists at exactly the path given.
    /// </summary>
    public static bool IsFileExistByPath(string path)
    {
        System.IO.FileInfo fi = new System.IO.FileInfo(path);
        if (fi != null && fi.Exists)
        {
            return true;
        }
        return false;
    }
}
