/*
 * Drives one level's countdown through the host's command strings and checks the timer text, the
 * panels and the captured sound and activity lines at each step. The first fact runs out of time,
 * restarts and goes to the menu. The other three reach zero on the video offer, where watching
 * adds time and restarting or declining ends the offer.
 */
using UnityEngine;
using Xunit;

public class CountdownTests : GameTest
{
    [Fact]
    public void TheCountdownTicksToGameOverRestartReplaysWithFullTimeAndTheMenuStopsIt()
    {
        // Level 0's timer text starts at 9. The bare Output() call only skips what the start
        // wrote, so the next check sees just the tick's sound.
        Do("level 0");
        Assert.Equal("9", Main.LevelVreme.text);
        Output();
        Do("wait 1");
        Assert.Equal("8", Main.LevelVreme.text);
        Assert.Contains("sound Tick volume 1", Output());
        // Here the level opens right after launch, and passing zero goes straight to game over
        // with the level object switched off. The later facts wait before opening the level and
        // get the video offer instead.
        Do("wait 9.5");
        Assert.True(Main.GameOverPanel.activeInHierarchy);
        Assert.False(game.LevelObjects[0].activeSelf);
        Assert.Contains("sound GameOver volume 1", Output());

        Do("click MainManager.Restart");
        Assert.False(Main.GameOverPanel.activeSelf);
        Assert.True(game.LevelObjects[0].activeInHierarchy);
        Assert.Equal("9", Main.LevelVreme.text);

        // Unlocking level 3 in the saved prefs here lets the check below show that going to the
        // menu refreshes the lock images from what was saved.
        PlayerPrefs.SetInt("3LevelUnlocked", 1);
        Do("click MainManager.GotoMenu");
        Assert.True(Main.Menu.activeSelf);
        Assert.False(Main.CanvasGamePlay.activeSelf);
        Assert.False(Main.LevelsList[3].LockedImage.activeSelf);
        // Twelve seconds in the menu are more than the 9-second countdown, so a timer still
        // running would show a lower number or one of the two panels.
        Do("wait 12");
        Assert.Equal("9", Main.LevelVreme.text);
        Assert.False(Main.GameOverPanel.activeSelf || Main.WatchVideoPanel.activeSelf);
    }

    [Fact]
    public void AtZeroWithAVideoReadyTheOfferHoldsTimeAndWatchingGivesFifteenSeconds()
    {
        // With no level open, the ImaLiVideoReward activity line is first written between 14.5 and
        // 15 seconds after start-up.
        Do("wait 14.5");
        Assert.DoesNotContain("ImaLiVideoReward", Output());
        Do("wait 0.5");
        Assert.Contains("activity ImaLiVideoReward()", Output());

        Do("level 0", "wait 10.5");
        Assert.True(Main.WatchVideoPanel.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        // Three seconds at time scale 0 change nothing. A ShowRewardVide0 reply of Other leaves
        // the offer open, with the timer text at 0 and the time at 0.
        Do("wait 3", "click adsUnity.ShowRewardVide0 Other");
        Assert.True(Main.WatchVideoPanel.activeInHierarchy);
        Assert.Equal(("0", 0f), (Main.LevelVreme.text, Main.Vreme));

        Do("click MainManager.WatchVideoButton");
        Assert.Contains("activity ShowRewardVide0(TimeAdd)", Output());
        Assert.False(Main.WatchVideoPanel.activeSelf);
        Do("wait 1");
        // One second after watching, the timer shows 14, so the reward set it to 15.
        Assert.Equal("14", Main.LevelVreme.text);
        Assert.True(game.LevelObjects[0].activeInHierarchy);
        Output();
        Do("wait 4");
        Assert.Contains("activity ImaLiVideoReward()", Output());
    }

    [Fact]
    public void RestartOnTheVideoOfferReplaysWithOneCountdownAtNormalSpeed()
    {
        // Restarting from the paused offer must bring the time scale back. A second later the
        // timer reads 8: one step from 9, not none.
        Do("wait 6", "level 0", "wait 10.5", "click MainManager.Restart");
        Assert.False(Main.WatchVideoPanel.activeSelf);
        Assert.Equal("9", Main.LevelVreme.text);
        Do("wait 1");
        Assert.Equal("8", Main.LevelVreme.text);
    }

    [Fact]
    public void DecliningTheVideoEndsInGameOver()
    {
        // Declining the offer lands on game over, with the time scale back at 1 and the game-over
        // sound played.
        Do("wait 6", "level 0", "wait 10.5", "click MainManager.CloseWatchVideo");
        Assert.False(Main.WatchVideoPanel.activeSelf);
        Assert.True(Main.GameOverPanel.activeInHierarchy);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("sound GameOver volume 1", Output());
    }
}
