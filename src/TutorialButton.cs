using UnityEngine;

/// <summary>
/// The menu's button tutorial, started once after the story ends.
/// </summary>
public class TutorialButton : MonoBehaviour
{
    public GameObject panelTutorial;
    // The hand over the change-hero button, a child of panelTutorial.
    public GameObject handChangeHero;

    public void _Awake()
    {
        panelTutorial.SetActive(true);
    }

    public void Tutorial_ChangeHero()
    {
        handChangeHero.SetActive(true);
    }

    public void DestroyALLObject()
    {
        Destroy(panelTutorial);
        Destroy(gameObject);
    }
}
