// Each test builds the example's scene and drives it only as the player and the engine do.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test works on the engine's static objects, schedules and prefs, which Scene.Build resets,
/// so the assembly attribute runs the tests one at a time.
/// </summary>
public class GameTests
{
    // Runs frames until done holds, for 10 s at the most.
    private static void RunUntil(Func<bool> done)
    {
        // 500 frames of 0.02 s make the 10 s limit; the assert after the loop fails the test when
        // done still does not hold.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Engine.Frame(Program.frame);
        }
        Assert.True(done());
    }

    // Starts rounds in new scenes until createCube makes a block with that tag that moves down
    // or up.
    private static Scene Spawn(string tag, bool down)
    {
        // The block from createCube is random, so each pass builds a fresh scene, which also
        // resets the engine, and tries again until it gets the wanted tag and direction.
        while (true)
        {
            Scene scene = Scene.Build();
            scene.buttons.StartEvent();
            // Called directly with no frame run, so the first block is this one and not one from
            // the timed spawn.
            scene.manager.createCube();
            GameObject block = scene.Blocks()[0];
            // A block carrying MoveDown moves down; one without it is taken as moving up.
            if (block.tag == tag && (block.GetComponent<MoveDown>() != null) == down)
            {
                return scene;
            }
        }
    }

    // Waits for the next block, turns the group until the bar it meets is of its colour or not,
    // and runs until the hit has removed it.
    private static void Play(Scene scene, bool match)
    {
        RunUntil(() => scene.Blocks().Count > 0);
        GameObject block = scene.Blocks()[0];
        // Takes the colour after the first underscore, so "gold_red" gives "red" and "enemy_green"
        // gives "green".
        string colour = block.tag.Substring(block.tag.IndexOf('_') + 1);
        int quadrant = Scene.Quadrant(block.transform.position);
        // One tap turns the bars one quadrant on, so four taps reach every colour. Example: a red
        // block in quadrant 0 with match true starts against green, then sees yellow, blue and
        // red, and stops after three taps.
        for (int i = 0; i < 4 && (scene.Quadrants()[quadrant] == colour) != match; i++)
        {
            Program.Tap();
        }
        // Keeps the reference from before the taps, since Blocks() builds a new list on each call.
        RunUntil(() => !scene.Blocks().Contains(block));
    }

    [Fact]
    public void StartShowsTheBestScoreAndSpawnsTheFirstBlockAfterThreeSeconds()
    {
        Scene scene = Scene.Build();
        // Set after Build, because Build clears the prefs through Engine.Reset.
        PlayerPrefs.SetInt("FinalScore", 7);
        scene.buttons.StartEvent();
        Assert.False(scene.manager.StartPanel.active);
        Assert.Equal("7", scene.manager.finalscore_text.text);
        // 149 frames reach 2.98 s with no block; the frame after, at 3.00 s, brings exactly one.
        Program.Wait(2.98);
        Assert.Empty(scene.Blocks());
        Program.Wait(0.02);
        Assert.Single(scene.Blocks());
        Play(scene, true);
        // Play's taps and frames used some time, so this waits only the rest of the way to 5.98 s.
        // Example: if Play ended at 3.50 s, it waits 2.48 s, which is 124 frames.
        Program.Wait(5.98 - Engine.time);
        Assert.Empty(scene.Blocks());
        Program.Wait(0.02);
        Assert.Single(scene.Blocks());
    }

    [Fact]
    public void CreateCubeMakesBlocksByTheRules()
    {
        Scene scene = Scene.Build();
        GameManager m = scene.manager;
        Vector3[] points = { m.createPos_1, m.createPos_2, m.createPos_3, m.createPos_4, m.createPos_5, m.createPos_6, m.createPos_7, m.createPos_8 };
        for (int i = 0; i < 500; i++)
        {
            m.createCube();
        }
        List<GameObject> blocks = scene.Blocks();
        Assert.Equal(500, blocks.Count);
        foreach (GameObject block in blocks)
        {
            Vector3 p = block.transform.position;
            Assert.Contains(points, q => q.x == p.x && q.y == p.y && q.z == p.z);
            Assert.Equal(p.y > 0, block.GetComponent<MoveDown>() != null);
            Assert.Equal(p.y < 0, block.GetComponent<MoveUp>() != null);
            // The engine's gravity changes velocity by 9.81 times gravityScale per second, so a
            // scale of 0 leaves the speed to MoveDown and MoveUp.
            Assert.Equal(0, block.GetComponent<Rigidbody2D>().gravityScale);
            // Clones are named after their prefab, cube_<colour>.
            string colour = block.name.Substring("cube_".Length, block.name.Length - "cube_".Length - "(Clone)".Length);
            Transform[] children = block.transform.Cast<Transform>().ToArray();
            if (block.tag.StartsWith("gold_"))
            {
                Assert.Equal("gold_" + colour, block.tag);
                // A gold block has exactly one child, at the block's x and y but at z -1.
                Vector3 d = Assert.Single(children).position;
                Assert.Equal((p.x, p.y, -1f), (d.x, d.y, d.z));
            }
            else
            {
                Assert.Equal("enemy_" + colour, block.tag);
                Assert.Empty(children);
            }
        }
        // Over 500 blocks, every one of the 8 spawn points and all 8 tags, four colours each with
        // enemy_ and gold_, must show up.
        Assert.Equal(8, blocks.Select(b => (b.transform.position.x, b.transform.position.y)).Distinct().Count());
        Assert.Equal(8, blocks.Select(b => b.tag).Distinct().Count());
    }

    [Fact]
    public void TapTurnsTheGroupOnlyDuringPlay()
    {
        Scene scene = Scene.Build();
        Program.Tap();
        // Before StartEvent a tap leaves every bar where it started.
        Assert.Equal(Scene.colours, scene.Quadrants());
        scene.buttons.StartEvent();
        Program.Tap();
        // One tap moves each colour one quadrant on: green goes from quadrant 1 at (0.5, 0.5) to
        // quadrant 2 at (-0.5, 0.5).
        Assert.Equal(new[] { "yellow", "green", "red", "blue" }, scene.Quadrants());
        Vector3 green = GameObject.Find("green").transform.position;
        // Turn uses float sine and cosine, so the position is rounded to 5 places before it is
        // compared.
        Assert.Equal((-0.5, 0.5), (Math.Round(green.x, 5), Math.Round(green.y, 5)));
        Play(scene, false);
        Assert.True(scene.manager.GameOver.active);
        string[] before = scene.Quadrants();
        // After the round is lost, a tap no longer turns the group.
        Program.Tap();
        Assert.Equal(before, scene.Quadrants());
    }

    // The distinct speeds of a block over 20 frames, from how far it moves.
    private static float[] Speeds(GameObject block)
    {
        SortedSet<float> speeds = new SortedSet<float>();
        for (int i = 0; i < 20; i++)
        {
            float y = block.transform.position.y;
            Engine.Frame(Program.frame);
            // Distance over one frame, divided by 0.02 s and rounded to 2 places, gives the speed;
            // the SortedSet drops repeats and sorts, so -5 comes before -3.
            speeds.Add((float)Math.Round((block.transform.position.y - y) / Program.frame, 2));
        }
        return speeds.ToArray();
    }

    [Fact]
    public void MoveDownFallsAtThreeOrFiveAndMoveUpRisesAtThree()
    {
        // A falling block shows both speeds within 20 frames; a rising one only ever moves at 3.
        Assert.Equal(new[] { -5f, -3f }, Speeds(Spawn("enemy_green", true).Blocks()[0]));
        Assert.Equal(new[] { 3f }, Speeds(Spawn("enemy_green", false).Blocks()[0]));
    }

    // Each block tag with each movement, as every branch of the hit rules has its own lines.
    public static IEnumerable<object[]> Kinds()
    {
        // Four colours times two prefixes times two directions give 16 cases.
        foreach (string colour in Scene.colours)
        {
            foreach (string prefix in new[] { "enemy_", "gold_" })
            {
                yield return new object[] { prefix + colour, true };
                yield return new object[] { prefix + colour, false };
            }
        }
    }

    [Theory]
    [MemberData(nameof(Kinds))]
    public void SameColourHitScoresAndAGoldBlockAlsoGivesADiamond(string tag, bool down)
    {
        Scene scene = Spawn(tag, down);
        Play(scene, true);
        Assert.Equal("1", scene.manager.score_text.text);
        Assert.Equal(tag.StartsWith("gold_") ? "1" : "0", scene.manager.gold_text.text);
        // The stub AudioSource never clears isPlaying, so this shows only that Play was called at
        // least once.
        Assert.True(GameObject.Find("AudioSound").GetComponent<AudioSource>().isPlaying);
        Assert.False(scene.manager.GameOver.active);
    }

    [Theory]
    [MemberData(nameof(Kinds))]
    public void OtherColourHitEndsTheRoundAndStopsTheBlocks(string tag, bool down)
    {
        Scene scene = Spawn(tag, down);
        Play(scene, false);
        Assert.True(scene.manager.GameOver.active);
        // 200 frames make 4 s, more than the 3 s to the first spawn, and no block may appear in
        // any of them.
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame(Program.frame);
            Assert.Empty(scene.Blocks());
        }
    }

    [Theory]
    [InlineData(0, 1, 1)] // a new best is saved
    [InlineData(5, 5, 0)] // below the best: the best stays and the score goes back to 0
    [InlineData(1, 1, 1)] // a tie rewrites the best and keeps the score
    public void LostRoundKeepsTheBestScore(int stored, int best, int score)
    {
        Scene scene = Scene.Build();
        PlayerPrefs.SetInt("FinalScore", stored);
        scene.buttons.StartEvent();
        // Scores one point and then loses, so the lost round ends with a score of 1 against the
        // stored best.
        Play(scene, true);
        Play(scene, false);
        Assert.Equal(best, PlayerPrefs.GetInt("FinalScore", -1));
        // The label is the fixed text followed by the best score as saved.
        Assert.Equal("历史最高分是:" + best, scene.manager.finalscore_text.text);
        Assert.Equal(score, scene.manager.currentscore);
    }

    [Fact]
    public void ContinueStartsANewRoundWithOneScheduleAndKeepsTheDiamonds()
    {
        // A gold block matched gives one point and one diamond before the losing hit.
        Scene scene = Spawn("gold_red", true);
        Play(scene, true);
        Play(scene, false);
        scene.buttons.ContinueEvent();
        Assert.False(scene.manager.GameOver.active);
        // Continue sets the score back to 0 but leaves goldScore at 1.
        Assert.Equal("0", scene.manager.score_text.text);
        Assert.Equal(1, scene.manager.goldScore);
        // Timed from Continue: no block by 2.98 s and exactly one at 3.00 s, so only one spawn
        // schedule is running.
        Program.Wait(2.98);
        Assert.Empty(scene.Blocks());
        Program.Wait(0.02);
        Assert.Single(scene.Blocks());
    }
}
