/*
 * Plays levels by press, drag and release commands on grid cells, where x grows to the right and
 * rows go down as y = 0, -1, -2 and so on. Checks the line objects, the cells each colour takes
 * and the progress that is saved. Covers locked and open levels, drawing every colour of the 6x6
 * grid, each rule that erases a line, finishing a level, and continuing across sizes up to the
 * end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// Red joins along the top row of level 0 and Blue along the second row. Each string ends in
    /// ';' so it can be put in front of more commands in the theory data below.
    /// </summary>
    const string Red = "press 0 0;drag 1 0;drag 2 0;release;";
    const string Blue = "press 0 -1;drag 1 -1;drag 2 -1;release;";

    /// <summary>
    /// The game has one level object per grid size, at index size minus 3.
    /// </summary>
    GameObject[] LevelsShown() => game.LevelObjects.Where(l => l.activeInHierarchy).ToArray();

    [Fact]
    public void ALockedLevelIsRefused()
    {
        Do("level 1");
        Assert.True(Main.Menu.activeSelf);
        Assert.False(Main.CanvasGamePlay.activeSelf);
    }

    [Theory]
    [InlineData(0, 9)]
    [InlineData(8, 19)]
    [InlineData(16, 29)]
    [InlineData(24, 39)]
    public void AnOpenLevelShowsItsGridLevelAndTimeAndTheCountdownRuns(int level, int time)
    {
        // The start time grows by 10 per size: 9, 19, 29 and 39 for levels 0, 8, 16 and 24.
        Do("level " + level);
        Assert.False(Main.Menu.activeSelf);
        // level / 8 picks the grid, for example level 16 gives object 2 (the 5x5). Only that grid
        // and its one gameplay parent may be active.
        Assert.Equal(new[] { game.LevelObjects[level / 8] }, LevelsShown());
        Assert.Equal(new[] { game.LevelObjects[level / 8].transform.parent.gameObject },
            new[] { Main.Gameplay3x3, Main.Gameplay4x4, Main.Gameplay5x5, Main.Gameplay6x6 }.Where(g => g.activeSelf));
        Assert.Equal(level, Main.BrojLevelaSave);
        Assert.Equal(time.ToString(), Main.LevelVreme.text);
        Do("wait 1");
        Assert.Equal((time - 1).ToString(), Main.LevelVreme.text);
    }

    [Fact]
    public void EachColourDrawsThroughTheCellCentresTakesItsCellsAndJoinsWithSounds()
    {
        // Row r of the 6x6 level belongs to colour r. Each pair holds the colour's line prefab
        // suffix and the tag its cells get.
        var colours = new[] { ("Red", "crvena"), ("Blue", "plava"), ("Green", "zelena"), ("White", "bela"), ("Orange", "orange"), ("LBlue", "svetloplava") };
        var joined = new System.Func<int>[] { () => Detection.RedCompleted, () => Detection.BluCompleted, () => Detection.GreenCompleted, () => Detection.WhiteCompleted, () => Detection.OrangeCompleted, () => Detection.LBlueCompleted };
        var paths = Paths(6);
        Do("level 24");
        for (int row = 0; row < 6; row++)
        {
            var path = paths[row];
            Output();
            Trace(path);
            var line = Detection.ParentLine.transform.Cast<Transform>().Single(t => t.name == $"CreateLine{colours[row].Item1}(Clone)").GetComponent<LineRenderer>();
            // While the finger is still down, the line's points must be the cell centres in path
            // order, with cell (x, y) at world (x, y).
            Assert.Equal(path.Select(p => ((float)p.x, (float)p.y)), Enumerable.Range(0, line.positionCount).Select(i => (line.GetPosition(i).x, line.GetPosition(i).y)));
            // The cell index is the row times 6 plus the column, the row being -y: cell (2, -3) is
            // index 20.
            Assert.All(path, p => Assert.Equal((true, colours[row].Item2), (Detection.UsedParts[-p.y * 6 + p.x], Detection.whatColor[-p.y * 6 + p.x])));
            Assert.Equal(2, joined[row]());
            var sounds = Output();
            // Splitting on a text and counting pieces minus one counts its occurrences. Six cells
            // give 5 drags and so 5 Loptice sounds, plus one Completed.
            Assert.Equal((5, 1), (sounds.Split("sound Loptice volume 1").Length - 1, sounds.Split("sound Completed volume 1").Length - 1));
            // Off the reached dot and back onto it before the release keeps the line joined.
            Do($"drag {path[4].x} {path[4].y}", $"drag {path[5].x} {path[5].y}");
            Assert.Equal(2, joined[row]());
            Do("release");
            // Only the release of the last row fills the grid, so only then does the completed
            // panel show.
            Assert.Equal(row == 5, Main.CompletedPanel.activeSelf);
        }
    }

    /// <summary>
    /// Each case runs on level 0 and lists the line objects and cell tags left afterwards. A '?' in
    /// the expected cells lets that cell hold anything.
    /// </summary>
    [Theory]
    [InlineData("press 0 -1;drag 1 -2", "", ".......?.")]            // a diagonal step (the cell it enters is not checked)
    [InlineData("press 0 -2;drag 1 -2;drag 0 -2", "", "......?..")]  // a step back onto the cell before
    [InlineData(Red + "press 0 -1;drag 1 -1;drag 1 0", "CreateLineRed(Clone)", "ccc......")]   // into a taken cell
    [InlineData("press 0 0;drag 0 -1", "", ".........")]             // onto another colour's dot
    [InlineData("press 0 0;drag 1 0;release", "", ".........")]      // lifted before the other dot
    [InlineData(Red + "press 2 0", "", ".........")]                 // a press on a joined colour's dot
    [InlineData(Red + "press 1 0", "", ".........")]                 // a press on a cell of its line
    [InlineData(Red + "press 5 5;drag 6 5", "CreateLineRed(Clone)", "ccc......")]   // outside the grid
    [InlineData(Red + Blue + "click DetectionScript.CheckFieldBlue", "", ".........")]
    public void LineRulesEraseTheLineAndFreeItsCells(string commands, string lines, string cells)
    {
        Do("level 0");
        Do(commands.Split(';'));
        Assert.Equal(lines, Lines());
        // The actual cells are masked with '?' wherever the expected string has one, then compared
        // whole.
        Assert.Equal(cells, string.Concat(Cells().Select((c, i) => cells[i] == '?' ? '?' : c)));
    }

    [Fact]
    public void FillingTheLastCellShowsCompletedAndContinueOpensAndSavesTheNextLevel()
    {
        Do("level 0");
        Solve(3);
        Assert.True(Main.CompletedPanel.activeInHierarchy);
        Assert.Empty(LevelsShown());
        // The Klik sound, the Panel0 line and the Completed sound must come in that order.
        Assert.Matches(@"sound Klik volume 1\s+Panel0\s+sound Completed volume 1", Output());

        Do("click MainManager.ContinuePlay");
        Assert.False(Main.CompletedPanel.activeSelf);
        Assert.Equal(new[] { game.LevelObjects[0] }, LevelsShown());
        // Continue opens level 1 in the same 3x3 object, with the timer back at 9, every cell free
        // and no line left.
        Assert.Equal((1, "9", ".........", ""), (Main.BrojLevelaSave, Main.LevelVreme.text, Cells(), Lines()));

        // A fresh Game that finds level 1 open shows the unlock was written to the prefs.
        game = new Game();
        Assert.False(Main.LevelsList[1].LockedImage.activeSelf);
        Do("level 1");
        Assert.True(Main.CanvasGamePlay.activeSelf);
    }

    [Theory]
    [InlineData(7)]
    [InlineData(15)]
    [InlineData(23)]
    public void ContinueAfterTheLastLevelOfASizeMovesToTheNextSize(int level)
    {
        // The last level of a size has to be unlocked first. Its grid size is level / 8 + 3, for
        // example 15 gives 4.
        PlayerPrefs.SetInt(level + "LevelUnlocked", 1);
        Do("level " + level);
        Solve(level / 8 + 3);
        Do("click MainManager.ContinuePlay");
        int next = level / 8 + 1;
        Assert.Equal(new[] { game.LevelObjects[next] }, LevelsShown());
        // The cell array is rebuilt for the next grid: after level 15, next is 2 and the grid has
        // 5 x 5 = 25 cells.
        Assert.Equal((next + 3) * (next + 3), Detection.UsedParts.Length);
        Assert.Equal(1, PlayerPrefs.GetInt(level + 1 + "LevelUnlocked", 0));
    }

    [Fact]
    public void ContinueAfterTheLastLevelShowsComingSoon()
    {
        PlayerPrefs.SetInt("31LevelUnlocked", 1);
        Do("level 31");
        Solve(6);
        Do("click MainManager.ContinuePlay");
        // After level 31 there is no next level object, so only the coming-soon panel shows.
        Assert.True(Main.CoomingSoon.activeInHierarchy);
        Assert.Empty(LevelsShown());
    }
}
