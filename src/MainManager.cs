/*
 * Drives the menu, the paged level browser and each level's lifecycle across four boards,
 * Gameplay3x3 to Gameplay6x6. Unlocks live in PlayerPrefs under keys such as "5LevelUnlocked" and
 * are copied into LevelsList, which the lock images and StartPlay read. StartPlay, ContinuePlay
 * and Restart show the board for the level's index group, load its Timer into Vreme and start the
 * TimerDown coroutine. NextLevel and GameOver stop it, clear the level through DetectionScript and
 * zero its per-color counters, and a timer running out either offers a reward video or ends the
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainManager : MonoBehaviour
{
    public GameObject QuitPanel;
    public AudioSource TimerZvuk;
    public GameObject WatchVideoPanel;
    public Toggle SoundBUtton;
    public AudioSource SoundBack, SoundEffect;
    public GameObject PlayButton, HeadingMenu, CoomingSoon;
    /// <summary>
    /// Index into LevelsList of the level in play; ContinuePlay advances it, and NextLevel,
    /// GameOver and Restart use it to choose which board and level object to touch.
    /// </summary>
    public int BrojLevelaSave;
    public static MainManager instance;
    /// <summary>
    /// Gates only the per-second decrement in TimerDown; the coroutine loop keeps running while
    /// this is false.
    /// </summary>
    bool startTimer;
    /// <summary>
    /// One level entry edited in the Inspector: its lock overlay, the 0/1 unlock flag copied from
    /// PlayerPrefs, the level object to show, and Timer, the seconds TimerDown counts down from.
    /// </summary>
    [System.Serializable]
    public class LevelsNumber
    {
        public GameObject LockedImage;
        public int Unlocked;
        public GameObject LevelObject;
        public int LevelNumber;
        public int Timer;
    }
    public List<LevelsNumber> LevelsList = new List<LevelsNumber>();
    public Text LevelVreme;
    /// <summary>
    /// Seconds left in the current level, lowered by one per scaled second in TimerDown and clamped
    /// at 0.
    /// </summary>
    public float Vreme;
    public GameObject Menu, CanvasGamePlay, SettingsButton;
    public GameObject Gameplay3x3, Gameplay4x4, Gameplay5x5, Gameplay6x6;
    public GameObject GameOverPanel, CompletedPanel;

    public GameObject SettingsPanel;

    public GameObject Levels, LevelsPanel;

    /// <summary>
    /// Selected browser page, kept in 0..3 by Next and Previous and used to index PanelsSwitch,
    /// LevelsSwitch and AnimatorPanels.
    /// </summary>
    int BrojIgrice;
    /// <summary>
    /// PanelsSwitch holds the browser pages, LevelsSwitch the level grid for each page, and
    /// AnimatorPanels one animator per page, all indexed by BrojIgrice.
    /// </summary>
    public GameObject[] PanelsSwitch;
    public GameObject[] LevelsSwitch;
    public Animator[] AnimatorPanels;
    /// <summary>
    /// Sets the static instance and applies unlocks in Awake, so lock images are right before the
    /// first frame.
    /// </summary>
    private void Awake()
    {
        adsUnity.ShowBanner();
        instance = this;

        UnlockedLevelsStart();
    }
    /// <summary>
    /// Indices 0, 8, 16 and 24, the first level of each board group, are written to PlayerPrefs as
    /// unlocked and shown open on each call; every other level shows its lock only while its stored
    /// flag is 0, the default when the key is absent. The forced four do not get their Unlocked
    /// field set here; StartPlay reads it again through UnlockedLevels.
    /// </summary>
    public void UnlockedLevelsStart()
    {
        for (int i = 0; i < LevelsList.Count; i++)
        {
            if (i == 0)
            {
                LevelsList[i].LockedImage.SetActive(false);
                PlayerPrefs.SetInt(i.ToString() + "LevelUnlocked", 1);
            }
            else if(i == 8)
            {
                PlayerPrefs.SetInt(i.ToString() + "LevelUnlocked", 1);
                LevelsList[i].LockedImage.SetActive(false);
            }
            else if (i == 16)
            {
                PlayerPrefs.SetInt(i.ToString() + "LevelUnlocked", 1);
                LevelsList[i].LockedImage.SetActive(false);
            }
            else if (i == 24)
            {
                PlayerPrefs.SetInt(i.ToString() + "LevelUnlocked", 1);
                LevelsList[i].LockedImage.SetActive(false);
            }
            else
            {
                LevelsList[i].Unlocked = PlayerPrefs.GetInt(i.ToString() + "LevelUnlocked", 0);
                if (LevelsList[i].Unlocked == 0)
                {
                    LevelsList[i].LockedImage.SetActive(true);
                }
                else
                {
                    LevelsList[i].LockedImage.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Runs after Awake and hides settings and the level browser, so the app opens on the main
    /// menu.
    /// </summary>
    void Start()
    {
        SettingsPanel.SetActive(false);
        Levels.SetActive(false);
    }
    public void Update()
    {
        // Unity reports the Android back button as Escape, so either one opens the quit
        // confirmation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitPanel.SetActive(true);
        }
    }
    public void AppQuit()
    {
        Application.Quit();
    }
    public void NoQuit()
    {
        QuitPanel.SetActive(false);
    }
    public void OpenSettings()
    {
        SettingsPanel.SetActive(true);
        SettingsButton.SetActive(false);
    }
    public void CloseSettings()
    {
        SettingsPanel.SetActive(false);
        SettingsButton.SetActive(true);
    }
   
    /// <summary>
    /// Opens the browser on page 0: the loop hides each PanelsSwitch entry and re-enables only the
    /// one matching BrojIgrice.
    /// </summary>
    public void OpenLevelPanel()
    {
        adsUnity.ShowBanner();
        BrojIgrice = 0;
        for (int i = 0; i < PanelsSwitch.Length; i++)
        {
            PanelsSwitch[i].SetActive(false);
            if (i == BrojIgrice)
            {
                PanelsSwitch[i].SetActive(true);
            }
        }
        HeadingMenu.SetActive(false);
        PlayButton.SetActive(false);
        Levels.SetActive(true);
        LevelsPanel.SetActive(true);
        SettingsButton.SetActive(false);
    }
    public void CloseLevelPanel()
    {
        Levels.SetActive(false);
        HeadingMenu.SetActive(true);
        PlayButton.SetActive(true);
        SettingsButton.SetActive(true);
    }
    /// <summary>
    /// Shows the level grid for the page last chosen with Next or Previous.
    /// </summary>
    public void OpenGameLevels()
    {

        adsUnity.ShowBanner();
        LevelsPanel.SetActive(false);
        LevelsSwitch[BrojIgrice].SetActive(true);
    }
    /// <summary>
    /// Hides every level grid, not just the current page's, before the browser page shows again.
    /// </summary>
    public void CloseGameLevels()
    {
        LevelsPanel.SetActive(true);
        for (int i = 0; i < LevelsSwitch.Length; i++)
        {
            LevelsSwitch[i].SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes each lock image from PlayerPrefs without forcing any level open, so levels
    /// unlocked during play appear open after GotoMenu.
    /// </summary>
    public void OtkljucajSlike()
    {
        for (int i = 0; i < LevelsList.Count; i++)
        {
            LevelsList[i].Unlocked = PlayerPrefs.GetInt(i.ToString() + "LevelUnlocked", 0);
            if (LevelsList[i].Unlocked == 0)
            {
                LevelsList[i].LockedImage.SetActive(true);
            }
            else
            {
                LevelsList[i].LockedImage.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Copies the stored flags into LevelsList only; lock images are left unchanged.
    /// </summary>
    public void UnlockedLevels()
    {
        for (int i = 0; i < LevelsList.Count; i++)
        {
            LevelsList[i].Unlocked = PlayerPrefs.GetInt(i.ToString() + "LevelUnlocked", 0);
        }
    }
    /// <summary>
    /// Starts the chosen level only if its refreshed flag is 1; for a locked level the interstitial
    /// request above still runs but the menu stays as it is.
    /// </summary>
    public void StartPlay(int LevelNumber)
    {
        adsUnity.ShowInterstitial("Meni");
        UnlockedLevels();
        if (LevelsList[LevelNumber].Unlocked == 1)
        {
            Menu.SetActive(false);
            CanvasGamePlay.SetActive(true);
            BrojLevelaSave = LevelNumber;
            // Each block enables one board, disables the other three and shows the level's own
            // object.
            if (LevelNumber < 9)
            {
                Gameplay3x3.SetActive(true);
                Gameplay4x4.SetActive(false);
                Gameplay5x5.SetActive(false);
                Gameplay6x6.SetActive(false);
                LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
            }
            if (LevelNumber >= 8 && LevelNumber < 16)
            {
                Gameplay3x3.SetActive(false);
                Gameplay4x4.SetActive(true);
                Gameplay5x5.SetActive(false);
                Gameplay6x6.SetActive(false);
                LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
            }
            if (LevelNumber >= 16 && LevelNumber <= 23)
            {
                Gameplay3x3.SetActive(false);
                Gameplay4x4.SetActive(false);
                Gameplay5x5.SetActive(true);
                Gameplay6x6.SetActive(false);
                LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
            }
            if (LevelNumber > 23 && LevelNumber <= 31)
            {
                Gameplay3x3.SetActive(false);
                Gameplay4x4.SetActive(false);
                Gameplay5x5.SetActive(false);
                Gameplay6x6.SetActive(true);
                LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
            }
            DetectionScript.instance.startb = true;
            LevelVreme.text = LevelsList[BrojLevelaSave].Timer.ToString();
            Vreme = LevelsList[BrojLevelaSave].Timer;
            BrojLevelaSave = LevelNumber;
            startTimer = true;
            // Started by name so StopCoroutine("TimerDown") in GotoMenu, NextLevel, GameOver and
            // Restart can stop it; Unity's string overload stops only coroutines started with a
            // string.
            StartCoroutine("TimerDown");
        }

    }
    /// <summary>
    /// Returns from any state to the main menu: hides every board, page, panel and level object,
    /// clears the level through DetectionScript.DestroyBack, stops the timer and refreshes lock
    /// images so new unlocks appear.
    /// </summary>
    public void GotoMenu()
    {
        adsUnity.ShowInterstitial("GotoMenu");
        CompletedPanel.SetActive(false);
        HeadingMenu.SetActive(true);
        PlayButton.SetActive(true);
        CoomingSoon.SetActive(false);
        CanvasGamePlay.SetActive(false);
        Gameplay3x3.SetActive(false);
        Gameplay4x4.SetActive(false);
        Gameplay5x5.SetActive(false);
        Gameplay6x6.SetActive(false);
        Menu.SetActive(true);
        LevelsPanel.SetActive(false);
        SettingsPanel.SetActive(false);
        Levels.SetActive(false);
        for (int i = 0; i < LevelsSwitch.Length; i++)
        {
            LevelsSwitch[i].SetActive(false);
        }
        DetectionScript.instance.DestroyBack();
        GameOverPanel.SetActive(false);
        for (int i = 0; i < LevelsList.Count; i++)
        {
            LevelsList[i].LevelObject.SetActive(false);
        }
        startTimer = false;
        StopCoroutine("TimerDown");
        OtkljucajSlike();
        BrojIgrice = 0;
        SettingsButton.SetActive(true);
    }
    /// <summary>
    /// With Timer 3 the label reads 2 at once, 1 after one second and 0 after two, and the check
    /// after the third wait ends the level. WaitForSeconds uses scaled time, so Time.timeScale = 0
    /// in WatchVideo holds the loop inside that wait.
    /// </summary>
    IEnumerator TimerDown()
    {
        while (true)
        {
            if (startTimer)
            {
                Vreme--;
                LevelVreme.text = Vreme.ToString();
                if (Vreme < 1)
                {
                    Vreme = 0;
                    LevelVreme.text = Vreme.ToString();
                }
                // The tick sound plays on every decrement, including the one that reaches 0.
                TimerZvuk.Play(); 
            }
            yield return new WaitForSeconds(1);
            // adsUnity.IMA_rewardVideo chooses between offering the reward video and ending the
            // level at once.
            if (Vreme < 1)
            {
                if (adsUnity.IMA_rewardVideo)
                {
                    Debug.Log("RewardVideo");
                    WatchVideo();
                }
                else
                {
                    Debug.Log("GameOver");
                    GameOver();
                }
            }
        }
    }
    /// <summary>
    /// Pauses scaled time and shows the offer; TimerDown is not stopped but stays held in its wait
    /// while timeScale is 0.
    /// </summary>
    public void WatchVideo()
    {
        Time.timeScale = 0;
        WatchVideoPanel.SetActive(true);
    }

    /// <summary>
    /// Restores normal time before requesting the reward video under the tag "TimeAdd".
    /// </summary>
    public void WatchVideoButton()
    {
        Time.timeScale = 1;
        adsUnity.ShowRewardVide0("TimeAdd");
    }
    /// <summary>
    /// Declining the offer restores time and ends the level through GameOver.
    /// </summary>
    public void CloseWatchVideo()
    {
        Time.timeScale = 1;
        WatchVideoPanel.SetActive(false);
        GameOver();
    }
    /// <summary>
    /// Moves to the next index and stores it as unlocked first, so that level stays open on later
    /// visits even if it is never finished. Past index 31 it shows CoomingSoon and hides every
    /// level object instead of starting a timer.
    /// </summary>
    public void ContinuePlay()
    {
        adsUnity.ShowInterstitial("Continue");
        Debug.Log("Continue");
        CompletedPanel.SetActive(false);
        Debug.Log(BrojLevelaSave + "KolkoSinaKontinue");
        BrojLevelaSave += 1;

        PlayerPrefs.SetInt(BrojLevelaSave.ToString() + "LevelUnlocked", 1);
        Menu.SetActive(false);
        CanvasGamePlay.SetActive(true);
        // This branch switches no boards for indices 0-7; it only passes size 3 to DetectionScript
        // and shows the level object.
        if (BrojLevelaSave <= 7)
        {
            DetectionScript.instance.ChangeSize("3");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
        }
        if (BrojLevelaSave > 7 && BrojLevelaSave <= 15)
        {
            DetectionScript.instance.ChangeSize("4");
            Gameplay3x3.SetActive(false);
            Gameplay5x5.SetActive(false);
            Gameplay6x6.SetActive(false);
            Gameplay4x4.SetActive(true);
            LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
        }
        else if (BrojLevelaSave > 15 && BrojLevelaSave <= 23)
        {
            Gameplay3x3.SetActive(false);
            Gameplay5x5.SetActive(true);
            Gameplay6x6.SetActive(false);
            Gameplay4x4.SetActive(false);
            DetectionScript.instance.ChangeSize("5");
            Debug.Log(BrojLevelaSave - 1);
            LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
        }
        else if (BrojLevelaSave > 23 && BrojLevelaSave <= 31)
        {
            Gameplay3x3.SetActive(false);
            Gameplay5x5.SetActive(false);
            Gameplay6x6.SetActive(true);
            Gameplay4x4.SetActive(false);
            DetectionScript.instance.ChangeSize("6");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
        }

        // Only an index that still has a level reloads the timer, records "BrojLevela" and zeroes
        // the six per-color completion counters on DetectionScript.
        if (BrojLevelaSave < 32)
        {
            LevelVreme.text = LevelsList[BrojLevelaSave].Timer.ToString();
            Vreme = LevelsList[BrojLevelaSave].Timer;
            PlayerPrefs.SetInt("BrojLevela", BrojLevelaSave);
            startTimer = true;
            StartCoroutine("TimerDown");
            DetectionScript.instance.BluCompleted = 0;
            DetectionScript.instance.RedCompleted = 0;
            DetectionScript.instance.WhiteCompleted = 0;
            DetectionScript.instance.GreenCompleted = 0;
            DetectionScript.instance.OrangeCompleted = 0;
            DetectionScript.instance.LBlueCompleted = 0;

        }
        if(BrojLevelaSave > 31)
        {
            CoomingSoon.SetActive(true);
            for (int i = 0; i < LevelsList.Count; i++)
            {
                LevelsList[i].LevelObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Ends a solved level: keeps its board active, hides the level object and shows
    /// CompletedPanel, then stops the timer, clears the level with DetectionScript.DestroyBack and
    /// zeroes the counters. BrojLevelaSave is not advanced here; ContinuePlay does that.
    /// </summary>
    public void NextLevel()
    {
        AudioManager.instance.KlikFunc();
        Debug.Log("Panel"+ BrojLevelaSave);
        if (BrojLevelaSave <= 7)
        {
            Gameplay3x3.SetActive(true);
            DetectionScript.instance.ChangeSize("3");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(false);
        }
        else if(BrojLevelaSave > 7 && BrojLevelaSave <= 15)
        {
            Gameplay4x4.SetActive(true);
            DetectionScript.instance.ChangeSize("4");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(false);
        }
        else if (BrojLevelaSave > 15 && BrojLevelaSave <= 23)
        {
            Gameplay5x5.SetActive(true);
            DetectionScript.instance.ChangeSize("5");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(false);
        }
        else if (BrojLevelaSave > 23 && BrojLevelaSave <= 31)
        {
            Gameplay6x6.SetActive(true);
            DetectionScript.instance.ChangeSize("6");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(false);
        }
        CompletedPanel.SetActive(true);
        StopCoroutine("TimerDown");
        DetectionScript.instance.DestroyBack();
        startTimer = false;
        DetectionScript.instance.BluCompleted = 0;
        DetectionScript.instance.RedCompleted = 0;
        DetectionScript.instance.WhiteCompleted = 0;
        DetectionScript.instance.GreenCompleted = 0;
        DetectionScript.instance.OrangeCompleted = 0;
        DetectionScript.instance.LBlueCompleted = 0;
    }
    /// <summary>
    /// Same teardown as NextLevel but shows GameOverPanel and plays the back sound; BrojLevelaSave
    /// is kept so Restart replays the same level. When called from inside TimerDown it stops that
    /// coroutine by name.
    /// </summary>
    public void GameOver()
    {
        Debug.Log(BrojLevelaSave + "GameOver");
        if (BrojLevelaSave <= 7)
        {
            DetectionScript.instance.ChangeSize("3");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(false);
        }
        else if (BrojLevelaSave > 7 && BrojLevelaSave <= 15)
        {
            DetectionScript.instance.ChangeSize("4");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(false);
        }
        else if (BrojLevelaSave > 15 && BrojLevelaSave <= 23)
        {
            Debug.Log("Ovde");
            DetectionScript.instance.ChangeSize("5");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(false);
        }
        else if (BrojLevelaSave > 23 && BrojLevelaSave <= 31)
        {
            DetectionScript.instance.ChangeSize("6");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(false);
        }

        GameOverPanel.SetActive(true);
        StopCoroutine("TimerDown");
        DetectionScript.instance.DestroyBack();
        startTimer = false;
        DetectionScript.instance.BluCompleted = 0;
        DetectionScript.instance.RedCompleted = 0;
        DetectionScript.instance.WhiteCompleted = 0;
        DetectionScript.instance.GreenCompleted = 0;
        DetectionScript.instance.OrangeCompleted = 0;
        DetectionScript.instance.LBlueCompleted = 0;
        AudioManager.instance.BackFunc();
    }
    /// <summary>
    /// Stops any running TimerDown before starting a new one, since two instances would each take a
    /// second off Vreme per tick. Time scale and the video panel are reset in case the level ended
    /// from the paused offer.
    /// </summary>
    public void Restart()
    {
        adsUnity.ShowInterstitial("Restart");
        Time.timeScale = 1;
        StopCoroutine("TimerDown");
        GameOverPanel.SetActive(false);
        WatchVideoPanel.SetActive(false);
        Menu.SetActive(false);
        CanvasGamePlay.SetActive(true);
        if (BrojLevelaSave <= 7)
        {
            Gameplay3x3.SetActive(true);
            DetectionScript.instance.ChangeSize("3");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
        }
        else if (BrojLevelaSave > 7 && BrojLevelaSave <= 15)
        {
            Gameplay4x4.SetActive(true);
            DetectionScript.instance.ChangeSize("4");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
        }
        else if (BrojLevelaSave > 15 && BrojLevelaSave <= 23)
        {
            Gameplay5x5.SetActive(true);
            DetectionScript.instance.ChangeSize("5");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
        }
        else if (BrojLevelaSave > 23 && BrojLevelaSave <= 31)
        {
            Gameplay6x6.SetActive(true);
            DetectionScript.instance.ChangeSize("6");
            LevelsList[BrojLevelaSave].LevelObject.SetActive(true);
        }


        Debug.Log(LevelsList[BrojLevelaSave].Timer + "KolkoVreme");
        LevelVreme.text = LevelsList[BrojLevelaSave].Timer.ToString();
        Vreme = LevelsList[BrojLevelaSave].Timer;
        DetectionScript.instance.BluCompleted = 0;
        DetectionScript.instance.RedCompleted = 0;
        DetectionScript.instance.WhiteCompleted = 0;
        DetectionScript.instance.GreenCompleted = 0;
        DetectionScript.instance.OrangeCompleted = 0;
        DetectionScript.instance.LBlueCompleted = 0;
        PlayerPrefs.SetInt("BrojLevela", BrojLevelaSave);
        startTimer = true;
        StartCoroutine("TimerDown");

    }

    /// <summary>
    /// Cycles pages 0 to 3 and wraps 3 to 0, e.g. Next on page 3 shows page 0 and plays its "left"
    /// state; PanelsSwitch and AnimatorPanels need at least four entries.
    /// </summary>
    public void Next()
    {
        BrojIgrice += 1;
        if (BrojIgrice > 3)
        {
            BrojIgrice = 0;
        }
        for (int i = 0; i < PanelsSwitch.Length; i++)
        {
            PanelsSwitch[i].SetActive(false);
            if (i == BrojIgrice)
            {
                PanelsSwitch[i].SetActive(true);
            }
        }
        AnimatorPanels[BrojIgrice].Play("left");
    }
    /// <summary>
    /// Wraps 0 to 3 and plays "right" on the page it lands on.
    /// </summary>
    public void Previous()
    {
        BrojIgrice -= 1;
        if (BrojIgrice < 0)
        {
            BrojIgrice = 3;
        }
        for (int i = 0; i < PanelsSwitch.Length; i++)
        {
            PanelsSwitch[i].SetActive(false);
            if (i == BrojIgrice)
            {
                PanelsSwitch[i].SetActive(true);
            }
        }
        AnimatorPanels[BrojIgrice].Play("right");
    }
    public void OpenPrivacy()
    {
        Application.OpenURL("https://studio.example/privacy-policy/");
    }
    /// <summary>
    /// Outside the editor, fetches the current Android activity from UnityPlayer and calls a Java
    /// method named Rate on it; the using blocks dispose the JNI references.
    /// </summary>
    public void Rate()
    {
        if (!Application.isEditor)
        {
            using (var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("Rate", string.Empty);
                }
            }
        }
    }
    /// <summary>
    /// Both sources follow the toggle: volume 0 when it is off, 1 when it is on.
    /// </summary>
    public void ToggleSound()
    {
        if (!SoundBUtton.isOn)
        {
            SoundBack.volume = 0;
            SoundEffect.volume = 0;
        }
        else
        {

            SoundBack.volume = 1;
            SoundEffect.volume = 1;
        }
    }
}
