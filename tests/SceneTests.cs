/*
 * Checks the parts of the scene that reach outside play: the activity lines and the link written
 * for ads, analytics, rating and privacy. It also checks the hint that pulses a pair of dots not
 * yet joined, the clip and volume of each sound method, the cells built under each grid, and the
 * background mesh turned inside out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void AdsAnalyticsAndLinksGoToThePhone()
    {
        Do("level 0");
        Solve(3);
        Do("click MainManager.ContinuePlay", "click MainManager.Restart", "click MainManager.GotoMenu", "click MainManager.OpenLevelPanel",
            "click adsUnity.HideBanner", "click adsUnity.FlurryFunkcija LevelDone", "click MainManager.Rate", "click MainManager.OpenPrivacy");
        var output = Output();
        // The list is the exact sequence of activity lines, so any extra or missing call fails.
        // The privacy click writes an open line instead.
        Assert.Equal(new[]
        {
            "activity ShowBanner()", "activity Eclipse_Reklame(Meni)", "activity Eclipse_Reklame(Continue)", "activity Eclipse_Reklame(Restart)",
            "activity Eclipse_Reklame(GotoMenu)", "activity ShowBanner()", "activity HideBanner()", "activity callFlurry(LevelDone)", "activity Rate()",
        }, output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("activity")));
        Assert.Contains("open https://studio.example/privacy-policy/", output);
    }

    [Fact]
    public void EachSecondTheFirstPairOnScreenPulsesWhileNotJoinedAndTheOtherDotsIdle()
    {
        // The hint script is found before any level opens, so it is in the scene from start-up.
        var hint = (pathfind)Object.FindObjectOfType(typeof(pathfind));
        Do("level 0");
        Draw((0, 0), (1, 0), (2, 0));
        Do("wait 1");
        Assert.Null(hint.DotRed1.state);

        // A press and release on Red's joined dot erases its line. A second later Red is the pair
        // that pulses, and the other eight dots stay in Iddle.
        Do("press 0 0", "release", "wait 1");
        Assert.Equal(new[] { "ScaleUpDown", "ScaleUpDown" }.Concat(Enumerable.Repeat("Iddle", 8)),
            new[] { hint.DotRed1, hint.DotRed2, hint.DotBlue1, hint.DotBlue2, hint.DotGreen1, hint.DotGreen2, hint.DotWhite1, hint.DotWhite2, hint.DotOrange1, hint.DotOrange2 }.Select(a => a.state));
    }

    [Fact]
    public void EachEffectPlaysItsOwnClipOnItsSource()
    {
        var zsound = (ZSound)Object.FindObjectOfType(typeof(ZSound));
        // Each tuple names the method clicked, the clip it must leave on the source, and that
        // source. The written line must carry the source's current volume.
        foreach (var (method, clip, source) in new[]
        {
            ("AudioManager.KlikFunc", "Klik", Main.SoundEffect), ("AudioManager.CompletedFunc", "Completed", Main.SoundEffect),
            ("AudioManager.SwipeFunc", "Swipe", Main.SoundEffect), ("AudioManager.BackFunc", "GameOver", Main.SoundEffect),
            ("AudioManager.LopticeFunc", "Loptice", Main.SoundEffect), ("AudioManager.Close", "BackZvuk", Main.SoundEffect),
            ("ZSound.SoundClick1", "snd1", zsound._audioSrc), ("ZSound.SoundClick2", "snd2", zsound._audioSrc),
        })
        {
            Do("click " + method);
            Assert.Equal(clip, source.clip.name);
            Assert.Contains($"sound {clip} volume {source.volume}", Output());
        }
    }

    [Fact]
    public void GridCreateMakesHeightTimesWidthCellsNamedOneToNUnderTheLevel()
    {
        // The level object at index size - 3 holds size * size cells named 1 to n in order, for
        // example 1 to 9 for the 3x3.
        for (int size = 3; size <= 6; size++)
            Assert.Equal(Enumerable.Range(1, size * size).Select(i => i.ToString()),
                game.LevelObjects[size - 3].transform.Cast<Transform>().Select(cell => cell.name));
    }

    [Fact]
    public void ReverseNormalsTurnsTheBackgroundMeshInsideOut()
    {
        var background = GameObject.Find("Background");
        var mesh = background.GetComponent<MeshFilter>().mesh;
        // After the flip every normal points along -z.
        Assert.All(mesh.normals, n => Assert.Equal((0f, 0f, -1f), (n.x, n.y, n.z)));
        Assert.Equal(new[] { 1, 0, 2, 2, 0, 3 }, mesh.GetTriangles(0));
        // The collider must hold the very mesh the filter shows, not a separate one.
        Assert.Same(mesh, background.GetComponent<MeshCollider>().sharedMesh);
    }
}
