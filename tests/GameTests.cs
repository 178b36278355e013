// Each test builds the example's scene and drives it only as the player and the engine do.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    private const float frame = 0.02f;

    private static void Run(double seconds)
    {
        for (long i = (long)Math.Round(seconds / frame); i > 0; i--)
        {
            Engine.Frame(frame);
        }
    }

    [Fact]
    public void StartShowsTheBestScoreAndSpawnsTheFirstBlockAfterThreeSeconds()
    {
        Scene scene = Scene.Build();
        PlayerPrefs.SetInt("FinalScore", 7);
        scene.buttons.StartEvent();
        Assert.False(scene.manager.StartPanel.active);
        Assert.Equal("7", scene.manager.finalscore_text.text);
        Run(2.98);
        Assert.Empty(scene.Blocks());
        Run(0.02);
        Assert.Single(scene.Blocks());
    }
}
