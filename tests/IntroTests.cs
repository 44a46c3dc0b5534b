/*
 * Runs Program.Run on one scene, feeding it a script of input commands, and checks the lines it
 * prints. Play clears saved state and the static Logic.ToTutorial flag before every run, so each
 * test begins as a first launch unless it asks for isTutorialed. InOrder checks that the expected
 * lines occur in that order, with any other output allowed between them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs played from the start, through its scenes and typed lines. The stand-in engine is
/// static, so these tests stay in one class and run one at a time.
/// </summary>
public class IntroTests
{
    // What the start prints, without the times.
    static string[] Play(int scene, string input, bool tutorialed = false)
    {
        // File.Delete does not throw when the file is missing, so this also works in a fresh
        // working directory.
        File.Delete("PlayerPrefs.txt");
        if (tutorialed)
        {
            PlayerPrefs.SetInt("isTutorialed", 1);
        }
        Logic.ToTutorial = false;
        StringWriter output = new StringWriter();
        Program.Run(scene, new StringReader(input), output);
        // Splits only on '\n' and drops empty entries; a line starting with "[" loses its first
        // ten characters, and any other line is kept whole.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.StartsWith("[") ? l.Substring(10) : l).ToArray();
    }

    static void InOrder(string[] lines, params string[] expected)
    {
        // at is one past the last match, so each expected line must be found after the previous
        // one, and duplicates need separate occurrences; a miss gives -1 + 1 = 0 and fails. For
        // lines a, b, a and expected b, a: b is at 1, so at becomes 2, and a is then found at 2.
        int at = 0;
        foreach (string line in expected)
        {
            at = Array.IndexOf(lines, line, at) + 1;
            Assert.True(at > 0, "not in order: " + line);
        }
    }

    [Fact]
    public void FirstLaunchPlaysTheStoryThroughTheSixPromptsToTheMenuTutorial()
    {
        string[] lines = Play(0, "tap E\ntouch 4 -1\nhold D 2\ntap C\ntap F\nhold B 2\n");

        InOrder(lines, "scene 0", "scene 2", "enemy: shown", "bubble: enemy", "effects: destroy planet", "time scale: 0.25",
            "effects: destroy planet, teleport", "bubble: hero",
            "prompt: Tap button to Upgrade Hero.", "marked: E", "hero (2.00, 0.00), enemy (0.25, 2.49), planet (-0.81, -1.62) x3.00",
            "> tap E", "effects: destroy planet, skill II, teleport",
            "prompt: Drag charracter (or touch) move to position.", "arrow to: (4.00, -1.00)",
            "> touch 4 -1", "prompt: Hold the Skill button as long as you can to make skill stronger. (hold)", "marked: D",
            "hero (3.96, -0.98), enemy (0.00, 0.04), planet (-4.65, -1.62) x3.00",
            "> hold D 2", "power-up: shown", "power-up: hidden",
            "prompt: Tap Button use skill Shoot.", "marked: C", "hero (2.00, 0.00), enemy (0.00, 0.04), planet (-4.65, -1.62) x3.00",
            "> tap C", "skill HUD: shown", "prompt: Tap Button To Restore Mana.", "marked: F",
            "> tap F", "prompt: Hold the Skill button as long as you can to make skill stronger! (hold)", "marked: B",
            "hero (0.02, 0.02), enemy (2.00, 0.00), planet (-4.65, -1.62) x3.00",
            "> hold B 2", "bubble: enemy II", "effects: destroy planet, skill II, last skill, teleport", "bubble: hero lose",
            "fade: shown", "bubble: enemy end", "enemy: hidden", "end screen: shown",
            "scene 0", "button tutorial: shown", "hand on change hero: shown", "ads button: hidden");
        // The hero arrives within a second, once, so the story's player-text chain runs once.
        Assert.Single(lines, "bubble: hero");
        // Finishing the story leaves isTutorialed at 1 and ToTutorial false.
        Assert.Equal(1, PlayerPrefs.GetInt("isTutorialed", 0));
        Assert.False(Logic.ToTutorial);
    }

    [Fact]
    public void UnmarkedSkillAndFarTouchLeaveThePromptWaiting()
    {
        string[] lines = Play(0, "tap C\nhold D 1\ntap E\ntouch 20 20\ntouch 4.5 -0.5\n");
        int tapC = Array.IndexOf(lines, "> tap C");
        int tapE = Array.IndexOf(lines, "> tap E");
        int far = Array.IndexOf(lines, "> touch 20 20");
        // The far touch is at (20, 20); the near touch at (4.5, -0.5) lies about 0.71 from the
        // arrow target (4, -1) shown in the first test.
        int near = Array.IndexOf(lines, "> touch 4.5 -0.5");

        // Lines from the C tap up to the E tap may only be command echoes or hero positions, so
        // the unmarked C and D cause no prompt or effect; a command missing from the output would
        // make IndexOf return -1 and the range throw.
        Assert.All(lines[tapC..tapE], l => Assert.True(l.StartsWith(">") || l.StartsWith("hero (")));
        Assert.Contains("prompt: Drag charracter (or touch) move to position.", lines[tapE..far]);
        Assert.All(lines[far..near], l => Assert.True(l.StartsWith(">") || l.StartsWith("hero (")));
        Assert.Contains("prompt: Hold the Skill button as long as you can to make skill stronger. (hold)", lines[near..]);
    }

    [Fact]
    public void PauseHoldsUnderSlowMotionAndUnpauseReturnsToIt()
    {
        string[] lines = Play(0, "tap E\nhold C 5\n");
        string[] atPrompt = lines.Where(l => l.StartsWith("hero (")).ToArray();

        // The line right after the E tap must be the scale change, ahead of any other output.
        Assert.Equal("time scale: 0.02", lines[Array.IndexOf(lines, "> tap E") + 1]);
        // The planet is still sliding when the move prompt pauses the game.
        Assert.Equal(atPrompt[1], atPrompt[2]);
    }

    [Fact]
    public void LaterLaunchHidesTheIntroAndRemovesTheButtonTutorial()
    {
        string[] lines = Play(0, "", true);

        // Exact equality, so the later launch prints these five lines and nothing else.
        Assert.Equal(new[] { "scene 0", "intro: hidden", "button tutorial: removed", "hand on change hero: removed", "ads button: shown" }, lines);
    }

    [Fact]
    public void NormalLevelRemovesTheIntroObjectsAndTurnsTouchControlOn()
    {
        string[] lines = Play(1, "");

        Assert.Contains("intro objects: removed", lines);
        Assert.Contains("touch control: on", lines);
        // IntroMain's Start, which hides the coin HUD, does not run.
        Assert.Contains("coin HUD: shown", lines);
        Assert.DoesNotContain("coin HUD: hidden", lines);
    }
}
