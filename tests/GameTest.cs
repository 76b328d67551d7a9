using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scene afresh, with its saved data in a folder of its own, and
/// drives it with the example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "cargame-" + Guid.NewGuid().ToString("N"));
    protected CommandRunner game;

    protected GameTest() => Start();

    protected void Start(int seed = 1, bool adsSupported = true)
    {
        game = CommandRunner.Start(folder, seed, output);
        Host.AdsSupported = adsSupported;
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            game.Execute(command);
        }
        return output.ToString();
    }

    protected T Get<T>(string name) => game.Find(name).GetComponent<T>();
    protected GamePlayRelated Play => Get<GamePlayRelated>("GamePlayRelated");
    protected UniversalScript US => Get<UniversalScript>("UniversalScript");
    protected string SaveFile => File.ReadAllText(Path.Combine(folder, "DataFile.dat"));

    /// <summary>From the menu into a game: Play, the first tap, and the HUD up.</summary>
    protected string StartPlaying() =>
        Run("wait 1", "StartUpPanel.Play_ofSTartUpPanel", "wait 0.5", "tap 960 540", "wait 1.1");

    /// <summary>Drives the car one unit on, then turns on a pooled object and puts it on the car.</summary>
    protected string Meet(string pooled)
    {
        Vector3 car = game.Find("Car1").transform.position + new Vector3(1, 0, 0);
        game.Find(pooled).SetActive(true);
        return Run(FormattableString.Invariant($"move Car1 {car.x} {car.y}"), FormattableString.Invariant($"move {pooled} {car.x} {car.y}"));
    }

    public void Dispose()
    {
        Host.Out = Console.Out;
        Directory.Delete(folder, true);
    }
}
