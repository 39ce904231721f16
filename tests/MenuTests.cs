/*
 * Checks the menu screens: which of the 32 level buttons start locked and how a saved unlock opens
 * one more, the level picker's four pages with their wrap-around and slide states, and the
 * settings panel with its sound toggle. It also checks the back key's quit prompt, which blocks
 * drawing until it is answered.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Gives the indices of the buttons whose lock image shows. Levels run from 0 to 31.
    /// </summary>
    int[] Locked() => Enumerable.Range(0, 32).Where(i => Main.LevelsList[i].LockedImage.activeSelf).ToArray();

    [Fact]
    public void StartUpOpensTheFirstLevelOfEachSizeAndWhatWasSavedAndAsksForTheBanner()
    {
        // Levels 0, 8, 16 and 24 are open from the start; every other level is locked.
        Assert.Equal(Enumerable.Range(0, 32).Except(new[] { 0, 8, 16, 24 }), Locked());
        Assert.Contains("activity ShowBanner()", Output());

        PlayerPrefs.SetInt("5LevelUnlocked", 1);
        // A new Game reads the same prefs file, so the saved key 5LevelUnlocked opens level 5 as
        // well.
        game = new Game();
        Assert.Equal(Enumerable.Range(0, 32).Except(new[] { 0, 5, 8, 16, 24 }), Locked());
    }

    [Fact]
    public void LevelPickerOpensOnTheFirstGroupWrapsOverFourPagesAndClosesBackToTheMenu()
    {
        GameObject[] Shown() => Main.PanelsSwitch.Where(p => p.activeInHierarchy).ToArray();
        Do("click MainManager.OpenLevelPanel");
        Assert.Equal(new[] { Main.PanelsSwitch[0] }, Shown());
        Assert.False(Main.HeadingMenu.activeSelf || Main.PlayButton.activeSelf);

        // Previous from page 0 wraps to page 3, and that page's animator is left in the state
        // right. Next wraps back to page 0 and leaves it in the state left.
        Do("click MainManager.Previous");
        Assert.Equal(new[] { Main.PanelsSwitch[3] }, Shown());
        Assert.Equal("right", Main.AnimatorPanels[3].state);
        Do("click MainManager.Next");
        Assert.Equal(new[] { Main.PanelsSwitch[0] }, Shown());
        Assert.Equal("left", Main.AnimatorPanels[0].state);
        // Two Next presses from page 0 land on page 2.
        Do("click MainManager.Next", "click MainManager.Next");
        Assert.Equal(new[] { Main.PanelsSwitch[2] }, Shown());

        // OpenGameLevels shows the level list that matches the shown page, index 2 here, and hides
        // the page panel. Closing it hides every level list.
        Do("click MainManager.OpenGameLevels");
        Assert.True(Main.LevelsSwitch[2].activeInHierarchy);
        Assert.False(Main.LevelsPanel.activeSelf);
        Do("click MainManager.CloseGameLevels");
        Assert.True(Main.LevelsPanel.activeInHierarchy);
        Assert.DoesNotContain(Main.LevelsSwitch, p => p.activeSelf);

        Do("click MainManager.CloseLevelPanel");
        Assert.False(Main.Levels.activeSelf);
        Assert.True(Main.HeadingMenu.activeInHierarchy && Main.PlayButton.activeInHierarchy && Main.SettingsButton.activeInHierarchy);
    }

    [Fact]
    public void SettingsOpenAndCloseAndTheToggleMutesAndRestoresMusicAndEffects()
    {
        Do("click MainManager.OpenSettings");
        Assert.True(Main.SettingsPanel.activeInHierarchy);
        Assert.False(Main.SettingsButton.activeSelf);

        // The toggle mutes both sources. A Klik played while muted is still written, at volume 0,
        // and toggling again brings both volumes back to 1.
        Do("toggle", "click AudioManager.KlikFunc");
        Assert.Equal((0f, 0f), (Main.SoundBack.volume, Main.SoundEffect.volume));
        Assert.Contains("sound Klik volume 0", Output());
        Do("toggle");
        Assert.Equal((1f, 1f), (Main.SoundBack.volume, Main.SoundEffect.volume));

        Do("click MainManager.CloseSettings");
        Assert.False(Main.SettingsPanel.activeSelf);
        Assert.True(Main.SettingsButton.activeSelf);
    }

    [Fact]
    public void BackKeyAsksToQuitBlocksNewLinesAndYesQuits()
    {
        Do("level 0", "back");
        Assert.True(Main.QuitPanel.activeInHierarchy);
        // While the quit prompt is up, a press and a drag over two cells draw no line and take no
        // cell.
        Do("press 0 0", "drag 1 0", "release");
        Assert.Equal("", Lines());
        Assert.Equal(".........", Cells());

        Do("click MainManager.NoQuit");
        Assert.False(Main.QuitPanel.activeSelf);
        // After the back key asks again, AppQuit sets Host.Quitting.
        Do("back", "click MainManager.AppQuit");
        Assert.True(Host.Quitting);
    }
}
