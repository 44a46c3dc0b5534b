/*
 * Decides on start whether to run the story intro, using a PlayerPrefs flag that is set the first
 * time the intro runs. On later launches the intro object is hidden in Awake. Start then either
 * begins the button tutorial, when IntroMain's ending has set Logic.ToTutorial, or removes all
 * tutorial objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
public class IntroManager : MonoBehaviour
{
    bool isTutorialed;
    public GameObject goIntro;
    public TutorialButton tutorialButton;
    // Use this for initialization
    void Awake()
    {
        isTutorialed = PlayerPrefs.GetInt("isTutorialed", 0) != 0;

        if (isTutorialed)
        {
            goIntro.SetActive(false);
        }
    }
    void Start()
    {
        if (!isTutorialed)
        {
            // The flag is saved before the intro runs, so a quit midway skips the intro next
            // launch.
            PlayerPrefs.SetInt("isTutorialed", 1);
            goIntro.SetActive(true);
            Manager.Instance.LoadLevels(2);
            Logic.isStory = true;
            
        }

        if (isTutorialed)
        {
            if (Logic.ToTutorial)
            {
                // ToTutorial is cleared at once, so the tutorial runs only for the load that
                // follows the intro.
                Logic.ToTutorial = false;
                StartTutorial();
                Manager.Instance.HideButtonADS();
            }else
            {
                tutorialButton.DestroyALLObject();
            }
            
        }

        
        


    }

    public void StartTutorial()
    {
        goIntro.SetActive(false);
        tutorialButton._Awake();
        tutorialButton.Tutorial_ChangeHero();
    }
}
