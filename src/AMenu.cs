/*
 * A singleton MonoBehaviour that bridges Unity to Android: it passes delayed ad-show requests to
 * Java classes, copies text to the clipboard, shows toasts, and each frame hides any active object
 * named "box". CreateInstance must run first; it makes the one object that survives scene loads.
 * Start then caches the activity and application context, which the clipboard and toast paths need
 * on Android. The Java runnables take no arguments, so the text travels through the input and
 * toastString fields, and a second call before the runnable runs replaces the text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class AMenu : MonoBehaviour
{
    public static AMenu mInstance = null;
    /// <summary>
    /// Set to realtimeSinceStartup when CreateInstance builds the object.
    /// </summary>
    public static float sttime = 0;
    public static int ads_ctr = 1048044;
    public static string javaClass = "com.CALTAVIK.SOLLATEC.SpiderUtil";

    private string toastString;
    private string input;
    /// <summary>
    /// These three are filled only on Android in Start; showToastOnUiThread has no platform check,
    /// so it needs Start to have run there.
    /// </summary>
    AndroidJavaObject currentActivity;
    AndroidJavaClass UnityPlayer;
    AndroidJavaObject context;
    /// <summary>
    /// Last time, in milliseconds, that delay_time_method returned true; starting at 0 lets the
    /// first call pass.
    /// </summary>
    private long old_time;

    public void skip_reward()
    {
        
    }
    public void give_reward()
    {
        
    }
    public void show_interstitial(long delay_time)
    {
        AndroidJavaClass jo = new AndroidJavaClass("com.google.toponsdk.InterstitialAd");
        jo.CallStatic("post_show_ad", delay_time);
    }
    public void show_video(long delay_time)
    {
            AndroidJavaClass jo = new AndroidJavaClass("com.google.toponsdk.InterstitialVideoAd");
            jo.CallStatic("post_show_ad", delay_time);
    }

    private string[] control_game_obj_names = new string[] {
        "Shop_001"
    };

    void Start()
    {
       
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        }
    }
    public static void CreateInstance()
    {
        if (mInstance == null)
        {
            GameObject obj = new GameObject("AMenu");
            mInstance = obj.AddComponent<AMenu>();
            DontDestroyOnLoad(obj);
            sttime = Time.realtimeSinceStartup;
            Debug.LogError("AMenu - CreateInstance - adsctr = " + ads_ctr);
        }
    }

   

    public void ToAndroidClipBoard(string s)
    {
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            input = s;
            // Clipboard calls must run on the Android UI thread, so the work is posted through
            // runOnUiThread.
            currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(toClipBoardOnUiThread));
        }
    }
    void toClipBoardOnUiThread()
    {
        AndroidJavaClass context_c = new AndroidJavaClass("android.content.Context");
        AndroidJavaObject _CLIPBOARD_SERVICE = context_c.GetStatic<AndroidJavaObject>("CLIPBOARD_SERVICE");
        AndroidJavaObject cmgr = currentActivity.Call<AndroidJavaObject>("getSystemService", _CLIPBOARD_SERVICE);
        AndroidJavaClass ClipData_c = new AndroidJavaClass("android.content.ClipData");
        // The first argument is only the clip label; the pasted text is input.
        AndroidJavaObject newPlainText = ClipData_c.CallStatic<AndroidJavaObject>("newPlainText", "deltaBit", input);
        cmgr.Call("setPrimaryClip", newPlainText);
        showToastOnUiThread("Copied to clipboard:" + input);
    }


    public void showToastOnUiThread(string toastString)
    {
        this.toastString = toastString;
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(showToast));
    }

    void showToast()
    {
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastString);
        AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT"));
        toast.Call("show");
    }

    /// <summary>
    /// Throttle: returns true and resets old_time only when more than delay_time ms have passed;
    /// with old_time 1000 and delay 500, a call at 1400 gives false and one at 1501 gives true.
    /// </summary>
    private bool delay_time_method(long delay_time)
    {
        long cur_time = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
        if (cur_time - old_time > delay_time)
        {
            old_time = cur_time;
            return true;
        }
        return false;
    }
    private bool isDebug;

    void showLog(string msg)
    {
        // isDebug is forced true just before the test, so every message is logged as an error.
        isDebug = true;
        if (isDebug)
        {
            Debug.LogError(msg);
        }
    }
    public void Update()
    {
        // GameObject.Find only sees active objects, so once "box" is hidden it is not found again.
        set_obj_disable("box");
    }
    void set_obj_disable(string obj_path)
    {
        GameObject obj = GameObject.Find(obj_path);
        if(obj != null )
        {
            obj.SetActive(false);
            // Moves by (1,1,1) × deltaTime × 5000 in local space; at deltaTime 0.02 that is 100
            // units per axis.
            obj.transform.Translate(new Vector3(1, 1, 1) * Time.deltaTime * 5000.0f, Space.Self);
        }
    }

    public bool isYes()
    {
        return true;
    }

}
