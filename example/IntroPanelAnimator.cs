using UnityEngine;

/// <summary>
/// Plays the engine's part of the intro panel's Animator: its clip fires the animation event
/// OnEndIntroAim 3 s after the panel shows.
/// </summary>
public class IntroPanelAnimator : MonoBehaviour
{
    public IntroMain introMain;

    void Start()
    {
        Invoke("OnEndIntroAim", 3f);
    }

    void OnEndIntroAim()
    {
        introMain.OnEndIntroAim();
    }
}
