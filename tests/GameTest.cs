using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static instances, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene with saved progress of its own and the output captured, and drives
/// it as the example does.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    int read;
    protected Game game;

    protected GameTest()
    {
        Host.PrefsFile = Path.GetTempFileName();
        Console.SetOut(output);
        game = new Game();
    }

    protected MainManager Main => game.Main;
    protected DetectionScript Detection => game.Detection;

    protected void Do(params string[] commands)
    {
        foreach (var command in commands) game.Run(command);
    }

    /// <summary>Presses on the first cell, drags over the others and lifts.</summary>
    protected void Draw(params (int x, int y)[] cells)
    {
        Trace(cells);
        Do("release");
    }

    /// <summary>Presses on the first cell and drags over the others, the finger kept down.</summary>
    protected void Trace((int x, int y)[] cells)
    {
        Do($"press {cells[0].x} {cells[0].y}");
        foreach (var (x, y) in cells.Skip(1)) Do($"drag {x} {y}");
    }

    /// <summary>Draws the example's solution of the level on screen.</summary>
    protected void Solve(int size)
    {
        foreach (var path in Paths(size)) Draw(path);
    }

    /// <summary>The example's solution: each row, the 6x6 orange and light blue each a U over the last two.</summary>
    protected static (int x, int y)[][] Paths(int size)
    {
        var rows = Enumerable.Range(0, size).Select(row => Enumerable.Range(0, size).Select(x => (x, -row)).ToArray()).ToArray();
        if (size == 6) (rows[4], rows[5]) = (U(0, 1), U(5, -1));
        return rows;
    }

    static (int, int)[] U(int x, int step) => new[] { (x, -4), (x + step, -4), (x + 2 * step, -4), (x + 2 * step, -5), (x + step, -5), (x, -5) };

    /// <summary>Each cell's tag by its first letter (c for crvena, p for plava ...), '.' where free.</summary>
    protected string Cells() => string.Concat(Detection.UsedParts.Select((used, i) => used ? Detection.whatColor[i][0] : '.'));

    protected string Lines() => string.Join(" ", Detection.ParentLine.transform.Cast<Transform>().Select(t => t.name));

    /// <summary>What was written since the last call.</summary>
    protected string Output()
    {
        var text = output.ToString();
        var fresh = text.Substring(read);
        read = text.Length;
        return fresh;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(Host.PrefsFile);
        Assert.DoesNotContain("Exception", output.ToString());
    }
}
