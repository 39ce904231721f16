/*
 * Calls into the current Android activity for ads, reward videos and event reporting. Each call
 * fetches UnityPlayer.currentActivity through AndroidJavaClass and invokes a Java method by name
 * with a single string argument; in the editor, the call is skipped. A single instance survives
 * scene loads and asks every 15 seconds whether a reward video is available. IMA_rewardVideo holds
 * the latest answer, which IzAS_statusRewardVideo sets.
 */
using UnityEngine;
using System.Collections;
public class adsUnity : MonoBehaviour {
    bool Internet = false;

    public static bool IMA_rewardVideo = false;
    public static bool Ima_Banner = false;
    public static bool TestBanner = false;
    /// <summary>
    /// Ad-removal setting, loaded from the PlayerPrefs key no_ads in Awake.
    /// </summary>
    public static int No_ads = 0;
    public static adsUnity Instance = null;

    void Awake()
    {
        // Reads the stored value, falling back to the current No_ads when the key is absent.
        No_ads = PlayerPrefs.GetInt("no_ads",No_ads);
        // The first instance is kept across scene loads. Any later copy destroys itself and
        // returns before it can start a second polling coroutine.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
      
        StartCoroutine("ProveravajVideo");
    }

    IEnumerator ProveravajVideo()
    {
        while (true)
        {
            // Waits before each check, so the first query comes 15 seconds after Awake.
            yield return new WaitForSeconds(15);
            ImaLiVideoReward();
        }
      
    }

      public static void ShowInterstitial(string ReklamePozicija)
    {
        if (!Application.isEditor)
        {
            // The using blocks dispose the Java class and activity references once the call
            // returns.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Eclipse_Reklame", new object[1] { ReklamePozicija });
                }
            }
        }
    }

    public static void ShowBanner()
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowBanner", new object[1] { string.Empty});
                }
            }
        }
    }
    public static void HideBanner()
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("HideBanner", new object[1] { string.Empty});
                }
            }
        }
    }
    public void ImaLiVideoReward()
    {
        // Cleared before asking, so it stays false unless IzAS_statusRewardVideo runs after this
        // request. debugprocess logs the value one second later.
        IMA_rewardVideo = false;
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ImaLiVideoReward",new object[1] {string.Empty });
                }
            }
           
        }
        Invoke("debugprocess",1f);
    }
    void debugprocess()
    {
        Debug.Log(IMA_rewardVideo + "VIDEOREWARD!!!!!!!!!!!!!!!");
    }

    public static void ShowRewardVide0(string videoPozicija)
    {
        // Cleared so the flag stays false until availability is reported again.
        IMA_rewardVideo = false;
        Debug.Log("VideoShow");
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowRewardVide0", new object[1] { videoPozicija });
                    
                }
            }
        }
       
    }

    public void FlurryFunkcija(string str)
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("callFlurry", new object[1] { str });
                }
            }
        }
    }

    public void IzAS_statusRewardVideo(string test)
    {
        IMA_rewardVideo = true;
    }

    /// <summary>
    /// Only "TimeAdd" is handled: it adds 15 to MainManager.Vreme, hides WatchVideoPanel and sets
    /// Time.timeScale back to 1. Other values are ignored, and a null argument throws on Equals.
    /// </summary>
    public void IzAS_OdgledaoVideo(string kojivideo)
    {
        if (kojivideo.Equals("TimeAdd"))
        {
            MainManager.instance.Vreme = MainManager.instance.Vreme + 15;
            MainManager.instance.WatchVideoPanel.SetActive(false);
            Time.timeScale = 1;
        }
    }

}
