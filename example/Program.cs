// The start of the game: builds the scene, then turns each typed command into the player's
// clicks or into frames of the engine stand-in, and prints the state after it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reads commands until the input ends; a command that parses runs and prints one line of state,
/// anything else prints the usage text.
/// </summary>
public static class Program
{
    // The length of one frame, in seconds.
    public const float frame = 0.02f;

    public static void Main()
    {
        Scene scene = Scene.Build();
        string line;
        // ReadLine gives null at the end of input, which ends the loop and the run.
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries drops runs of spaces, so "wait  1" still has two words; a blank
            // line has none and gets the usage text.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            double seconds = 0;
            // Each command must be the whole line, so "start now" or a bare "wait" falls through
            // to the usage text; wait's number is read in the invariant culture, so "0.5" parses
            // on any locale.
            if (words.Length == 1 && words[0] == "start")
            {
                scene.buttons.StartEvent();
            }
            else if (words.Length == 1 && words[0] == "continue")
            {
                scene.buttons.ContinueEvent();
            }
            else if (words.Length == 1 && words[0] == "tap")
            {
                Tap();
            }
            else if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Wait(seconds);
            }
            else
            {
                Console.WriteLine("commands: start, continue, tap, wait SECONDS");
                continue;
            }
            Console.WriteLine(Describe(scene));
        }
    }

    // Mouse button 0 on the next frame.
    public static void Tap()
    {
        // Engine.Frame clears the press at its end, so Input.GetMouseButtonDown sees it in this
        // one frame only, and each tap also moves the clock on by one frame.
        Engine.PressMouseButton();
        Engine.Frame(frame);
    }

    public static void Wait(double seconds)
    {
        // Rounds to a whole number of frames: wait 1 gives 50 frames, wait 0.001 gives none, and a
        // negative time runs no frame.
        for (long i = (long)Math.Round(seconds / frame); i > 0; i--)
        {
            Engine.Frame(frame);
        }
    }

    private static string Describe(Scene scene)
    {
        GameManager manager = scene.manager;
        string blocks = string.Join(" ", scene.Blocks().Select(b => string.Format(CultureInfo.InvariantCulture, "{0}({1:0.00},{2:0.00})", b.tag, b.transform.position.x, b.transform.position.y)));
        // The start and gameover fields show each panel's own active flag, not whether its parents
        // are active.
        return string.Format(CultureInfo.InvariantCulture, "t={0:0.00} score={1} gold={2} final={3} start={4} gameover={5} quadrants={6} blocks={7}",
            Engine.time, manager.score_text.text, manager.gold_text.text, manager.finalscore_text.text,
            manager.StartPanel.active ? "shown" : "hidden", manager.GameOver.active ? "shown" : "hidden",
            string.Join(",", scene.Quadrants()), blocks);
    }
}
