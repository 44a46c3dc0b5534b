/*
 * Runs the game's scripts as a console program without the engine. Run hands BuildScene to
 * StandInLoop and starts the chosen scene, then alternates between running frames until a tutorial
 * prompt waits and carrying out one typed line. BuildScene wires each scene's objects by hand and
 * fills watched with named getters. After every frame, Watch compares each getter with the text
 * last printed for it in seen and prints the ones that changed, stamped with the simulated time.
 * promptWaiting, set per scene, tells the loop when the story is paused on a prompt; the static
 * tutorialIntro and arrowTouchManager carry the scene's input targets to Act.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the scenes (0 the menu, 2 the story, any other a level), runs
/// the frames, takes the player's taps, holds and touches as typed lines and prints, with the
/// simulated time, each change that the player would see.
/// </summary>
public class Program
{
    const string usage = "tap X | hold X SECONDS | touch X Y   (X one of B C D E F)";

    static TextWriter output;
    /// <summary>
    /// Named getters for what the player would see; Watch prints a name whenever its getter's text
    /// differs from the last one printed.
    /// </summary>
    static Dictionary<string, Func<string>> watched = new Dictionary<string, Func<string>>();
    /// <summary>
    /// Last text printed per name; cleared with watched on each scene build, so the first Watch
    /// after a build prints every value.
    /// </summary>
    static Dictionary<string, string> seen = new Dictionary<string, string>();
    // The hero, enemy and planet while a prompt waits, else null.
    static Func<string> promptWaiting;
    /// <summary>
    /// Kept for Press and Act; once their scene is replaced their objects are removed, so they test
    /// false.
    /// </summary>
    static TutorialIntro tutorialIntro;
    static ArrowTouchManager arrowTouchManager;

    public static void Main(string[] args)
    {
        // The first argument is the scene index, 0 (the menu) when none is given; a non-number
        // makes int.Parse throw.
        Run(args.Length > 0 ? int.Parse(args[0]) : 0, Console.In, Console.Out);
    }

    public static void Run(int scene, TextReader input, TextWriter writer)
    {
        // With the invariant culture, F2 prints a period, and float.TryParse in Act reads "1.5"
        // the same on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        output = writer;
        // Must precede Start, since loading a scene calls the builder.
        StandInLoop.sceneBuilder = BuildScene;
        StandInLoop.Start(scene);
        RunToPrompt();
        // RunToPrompt is the loop's iterator, so each line is followed by frames up to the next
        // prompt.
        for (string line; (line = input.ReadLine()) != null; RunToPrompt())
        {
            Act(line);
        }
        // A further call after the iterator's own: with a prompt still waiting this is one frame
        // and a reprint, otherwise up to 60 more seconds.
        RunToPrompt();
    }

    // Runs frames until a prompt waits or 60 s pass.
    static void RunToPrompt()
    {
        StandInLoop.Run(60f, () =>
        {
            Watch();
            // Watch runs first, so the changes of the frame that brings the prompt print before
            // the prompt line.
            return promptWaiting() != null;
        });
        if (promptWaiting() != null)
        {
            Print(promptWaiting());
        }
    }

    static void Act(string line)
    {
        Print("> " + line);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The second word must be exactly one of B, C, D, E, F; "touch" does not use it, so "touch
        // B 2" fails the float parse and prints the usage.
        bool skill = words.Length > 1 && words[1].Length == 1 && "BCDEF".Contains(words[1]);
        float a = 0f, b;
        if (words.Length == 2 && words[0] == "tap" && skill)
        {
            // A tap is a hold of zero seconds: Run then steps no frame, so the pointer goes down
            // and up at the same moment.
            Press(words[1], 0f);
        }
        else if (words.Length == 3 && words[0] == "hold" && skill && float.TryParse(words[2], out a))
        {
            // For example, "hold D 1.5" runs 90 frames between down and up; zero or negative
            // seconds run none.
            Press(words[1], a);
        }
        else if (words.Length == 3 && words[0] == "touch" && float.TryParse(words[1], out a) && float.TryParse(words[2], out b))
        {
            // False in the menu, where the field is null or still points at a removed object from
            // an earlier story.
            if (arrowTouchManager)
            {
                // OnTouchUp ignores a touch while the point is hidden or farther than touchRange
                // (1 by default) from it; with the point at (4, -1), "touch 4.5 -1" is 0.5 away
                // and counts.
                arrowTouchManager.OnTouchUp(new Vector3(a, b));
            }
        }
        else
        {
            // Printed without a time stamp, unlike Print.
            output.WriteLine(usage);
        }
    }

    static void Press(string skill, float seconds)
    {
        if (!tutorialIntro)
        {
            return;
        }
        tutorialIntro.OnPointerDown(skill);
        // The stop test never answers true, so a prompt that appears during the hold does not cut
        // it short.
        StandInLoop.Run(seconds, () =>
        {
            Watch();
            return false;
        });
        tutorialIntro.OnPointerUp(skill);
    }

    // Prints what changed since the last frame.
    static void Watch()
    {
        foreach (KeyValuePair<string, Func<string>> w in watched.ToArray())
        {
            string value = w.Value();
            if (!seen.TryGetValue(w.Key, out string last) || last != value)
            {
                seen[w.Key] = value;
                Print(w.Key + ": " + value);
            }
        }
    }

    static void Print(string text)
    {
        // The time is the simulated real time, which goes on while the game is paused; 1.5 s
        // prints as "[   1.50] ...", right-aligned in seven characters.
        output.WriteLine("[{0,7:F2}] {1}", StandInLoop.time, text);
    }

    static string Shown(GameObject go)
    {
        // A destroyed object tests false and gives "removed"; one inactive itself or under an
        // inactive parent gives "hidden".
        return !go ? "removed" : go.activeInHierarchy ? "shown" : "hidden";
    }

    static string Which(params GameObject[] gos)
    {
        // The first active object in argument order wins; "-" when none is active.
        GameObject shown = gos.FirstOrDefault(go => go.activeInHierarchy);
        return shown == null ? "-" : shown.name;
    }

    static string At(Transform t)
    {
        return string.Format("({0:F2}, {1:F2})", t.position.x, t.position.y);
    }

    /// <summary>
    /// During a scene build SetActive(true) wakes nothing; active objects get their Awake after the
    /// builder returns, and inactive ones when they are first activated.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A top-level object at a world point with z 0.
    /// </summary>
    static Transform Place(string name, float x, float y)
    {
        Transform t = Make(name).transform;
        t.position = new Vector3(x, y);
        return t;
    }

    static void BuildScene(int index)
    {
        Print("scene " + index);
        watched.Clear();
        seen.Clear();
        // Until the story sets its own test, no prompt ever waits, so in the menu RunToPrompt runs
        // the full 60 s.
        promptWaiting = () => null;
        // Every scene gets a Manager with an ads button and a coin HUD, which IntroManager and the
        // story may hide.
        Manager manager = Make("Manager").AddComponent<Manager>();
        manager.buttonADS = Make("ButtonADS");
        manager.HUDCoin = Make("HUDCoin");
        if (index == 0)
        {
            BuildMenu(manager);
        }
        else
        {
            // Index 2 is the story; any other nonzero index builds the same objects with
            // sceneIntro off.
            BuildStory(index == 2, manager);
        }
    }

    static void BuildMenu(Manager manager)
    {
        TutorialButton tutorialButton = Make("TutorialButton").AddComponent<TutorialButton>();
        tutorialButton.panelTutorial = Make("PanelTutorial", null, false);
        tutorialButton.handChangeHero = Make("HandChangeHero", tutorialButton.panelTutorial.transform, false);
        IntroManager introManager = Make("IntroManager").AddComponent<IntroManager>();
        introManager.goIntro = Make("Intro");
        introManager.tutorialButton = tutorialButton;
        watched["intro"] = () => Shown(introManager.goIntro);
        watched["button tutorial"] = () => Shown(tutorialButton.panelTutorial);
        watched["hand on change hero"] = () => Shown(tutorialButton.handChangeHero);
        watched["ads button"] = () => Shown(manager.buttonADS);
    }

    // The story scene; with sceneIntro off, a level.
    static void BuildStory(bool sceneIntro, Manager manager)
    {
        Make("SlowMotionManager").AddComponent<SlowMotionManager>();
        GameObject goMain = Make("IntroMain");
        // TutorialIntro._Start finds IntroMain through this tag, and FindGameObjectWithTag sees
        // only active objects.
        goMain.tag = "INTROMAIN";
        IntroMain main = goMain.AddComponent<IntroMain>();
        main.sceneIntro = sceneIntro;
        main.touchMove = Make("TouchMoveControl").AddComponent<TouchMoveControl>();
        main.HUD_Intro = Make("HUD_Intro");
        Transform hud = main.HUD_Intro.transform;
        main.UI_Main = Make("UI_Main");
        main.procam2D = Make("Camera").AddComponent<ProCamera2D>();
        // The hero teleports in beside the planet, under a second's walk from PlayerEnd.
        main.planet = Place("Planet", 3f, -2f);
        main.target_cam_player = Place("TargetCamPlayer", 2f, 0f);
        main.panelIntro = Make("PanelIntro", hud, false).transform;
        // The panel starts hidden, so the animator's Start, and with it the 3 s Invoke, runs only
        // once the panel shows; the wait counts scaled time, so a pause holds it.
        main.panelIntro.gameObject.AddComponent<IntroPanelAnimator>().introMain = main;
        main.targetEnemy = Place("TargetEnemy", 0f, 3f);
        main.e_posStart = Place("EnemyStart", 8f, 6f);
        main.e_posEnd = Place("EnemyEnd", 0f, 0f);
        main.targetPlayer = Place("TargetPlayer", 2f, 0f);
        main.p_posStart = Place("PlayerStart", -8f, 0f);
        main.p_posEnd = Place("PlayerEnd", 2f, 0f);
        main.zoomInValue = 3f;
        main.zoomOutValue = 6f;

        UI_TEXT_ENEMY texts = main.ui_text_Enemy = Make("TextEnemy", hud).AddComponent<UI_TEXT_ENEMY>();
        texts.textEnemy = Make("enemy", hud, false);
        texts.textPlayer = Make("hero", hud, false);
        texts.textEnemy_II = Make("enemy II", hud, false);
        texts.textPlayer_Lose = Make("hero lose", hud, false);
        texts.textEnemy_End = Make("enemy end", hud, false);

        IntroEnemy enemy = main.introEnemy = Make("Enemy").AddComponent<IntroEnemy>();
        // The array both fills the effect fields and lists them for the "effects" watch.
        ParticleSystem[] effects =
        {
            enemy.effectDestroyPlanet = Make("destroy planet").AddComponent<ParticleSystem>(),
            enemy.effectSkill_II = Make("skill II").AddComponent<ParticleSystem>(),
            enemy.effectEnd = Make("last skill").AddComponent<ParticleSystem>(),
            main.parS = Make("teleport").AddComponent<ParticleSystem>(),
        };
        GameObject hero = Make("Hero");
        hero.AddComponent<PlayerMovement>();
        main.introPlayer = hero.AddComponent<IntroPlayer>();
        Make("posTargetEnd", hero.transform);

        // The prompt starts hidden; its showing while time is stopped is what promptWaiting
        // detects.
        TextTutorial textTutorial = main.textTutorial = Make("TextTutorial", hud, false).AddComponent<TextTutorial>();
        textTutorial.text = Make("Text", textTutorial.transform).AddComponent<Text>();
        textTutorial.goHold = Make("HoldHint", textTutorial.transform, false);
        main.transTouch = Place("TouchPoint", 4f, -1f);
        main.uiEndStore = Make("EndScreen", hud, false);

        TutorialIntro tutorial = main.tutorialIntro = tutorialIntro = Make("TutorialIntro").AddComponent<TutorialIntro>();
        tutorial.buttons = Make("Buttons", tutorial.transform, false);
        tutorial.buttonsKame = Make("ButtonsKame", tutorial.transform, false);
        tutorial.HUD = Make("HUD", tutorial.transform, false);
        tutorial.effectPowerUp = Make("PowerUp", tutorial.transform, false);
        // Marks B and D go under buttonsKame, the rest under buttons; IsMarked needs
        // activeInHierarchy, so a mark counts only while its group is shown.
        tutorial.marks = "BCDEF".Select(s => Make(s.ToString(), ("BD".Contains(s) ? tutorial.buttonsKame : tutorial.buttons).transform, false)).ToArray();

        ArrowTouchManager arrows = main.arrowTouchManager = arrowTouchManager = Make("ArrowTouch", hud).AddComponent<ArrowTouchManager>();
        arrows.arrow = Make("Arrow", hud, false).transform;
        arrows.point = Make("Point", hud, false).transform;
        main.animFade = Make("Fade", hud, false).AddComponent<AnimatorPopUpScript>();
        main.transEnemy_Move_End = Place("EnemyMoveEnd", 10f, 8f);

        watched["time scale"] = () => Time.timeScale.ToString();
        // "removed" only once all four test false.
        watched["intro objects"] = () => main || tutorial || main.planet || main.HUD_Intro ? "present" : "removed";
        watched["touch control"] = () => main.touchMove.enabled ? "on" : "off";
        watched["coin HUD"] = () => Shown(manager.HUDCoin);
        watched["hero"] = () => Shown(hero);
        watched["enemy"] = () => Shown(enemy.gameObject);
        // Names of the playing effects in array order, an empty text when none plays.
        watched["effects"] = () => string.Join(", ", effects.Where(e => e.isPlaying).Select(e => e.name));
        watched["bubble"] = () => Which(texts.textEnemy, texts.textPlayer, texts.textEnemy_II, texts.textPlayer_Lose, texts.textEnemy_End);
        // " (hold)" follows goHold's own flag, not its parent's.
        watched["prompt"] = () => Shown(textTutorial.gameObject) != "shown" ? "-" : textTutorial.text.text + (textTutorial.goHold.activeSelf ? " (hold)" : "");
        watched["marked"] = () => Which(tutorial.marks);
        watched["skill HUD"] = () => Shown(tutorial.HUD);
        watched["power-up"] = () => Shown(tutorial.effectPowerUp);
        watched["arrow to"] = () => arrows.point.gameObject.activeInHierarchy ? At(arrows.point) : "-";
        watched["fade"] = () => Shown(main.animFade.gameObject);
        watched["end screen"] = () => Shown(main.uiEndStore);
        // A prompt waits only while its text shows and the time scale is 0; positions print with
        // two decimals, (2, 0) as (2.00, 0.00).
        promptWaiting = () => Shown(textTutorial.gameObject) != "shown" || Time.timeScale != 0f ? null
            : string.Format("hero {0}, enemy {1}, planet {2} x{3:F2}", At(hero.transform), At(enemy.transform), At(main.planet), main.planet.localScale.x);
    }
}
