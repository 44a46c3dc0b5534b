using UnityEngine;

/// <summary>
/// Flags shared between scenes, and the pause that the story uses while a prompt waits.
/// </summary>
public static class Logic
{
    public static bool isStory;
    public static bool missing;
    // Set when the story ends; IntroManager reads it in the menu to start the button tutorial.
    public static bool ToTutorial;

    public static void PAUSE()
    {
        Time.timeScale = 0f;
    }

    public static void UNPAUSE()
    {
        Time.timeScale = 1f;
    }
}
