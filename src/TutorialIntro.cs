using UnityEngine;

/// <summary>
/// The skill buttons of the story's prompts. A prompt marks the one button it waits for; the
/// scene's EventTrigger calls OnPointerDown and OnPointerUp with the button's skill.
/// </summary>
public class TutorialIntro : MonoBehaviour
{
    public GameObject buttons;
    // The hold skills, D (Kame) and B (Dragon).
    public GameObject buttonsKame;
    public GameObject HUD;
    public GameObject effectPowerUp;
    // The marks on the buttons of skills B, C, D, E and F, in that order.
    public GameObject[] marks;

    private const string skills = "BCDEF";
    private IntroMain introMain;

    public void _Start()
    {
        introMain = GameObject.FindGameObjectWithTag("INTROMAIN").GetComponent<IntroMain>();
    }

    public void ShowButtons()
    {
        buttons.SetActive(true);
    }

    public void ShowButtons_Kame()
    {
        buttonsKame.SetActive(true);
    }

    public void HideButtons()
    {
        buttons.SetActive(false);
        buttonsKame.SetActive(false);
    }

    public void ShowHUD()
    {
        HUD.SetActive(true);
    }

    public void ActiveSkill_B()
    {
        ActiveSkill("B");
    }

    public void ActiveSkill_C()
    {
        ActiveSkill("C");
    }

    public void ActiveSkill_D()
    {
        ActiveSkill("D");
    }

    public void ActiveSkill_E()
    {
        ActiveSkill("E");
    }

    public void ActiveSkill_F()
    {
        ActiveSkill("F");
    }

    void ActiveSkill(string skill)
    {
        for (int i = 0; i < marks.Length; i++)
        {
            marks[i].SetActive(skills[i].ToString() == skill);
        }
    }

    public void EndEffectPowerUp()
    {
        effectPowerUp.SetActive(false);
    }

    bool IsMarked(string skill)
    {
        int i = skills.IndexOf(skill);
        return skill.Length == 1 && i >= 0 && marks[i].activeInHierarchy;
    }

    public void OnPointerDown(string skill)
    {
        // Holding a marked hold skill powers it up.
        if ((skill == "D" || skill == "B") && IsMarked(skill))
        {
            effectPowerUp.SetActive(true);
        }
    }

    public void OnPointerUp(string skill)
    {
        if (!IsMarked(skill))
        {
            return;
        }
        marks[skills.IndexOf(skill)].SetActive(false);
        Logic.UNPAUSE();
        switch (skill)
        {
            case "E": introMain.OnEndSkill_E(); break;
            case "D": introMain.OnEndSkill_Kame(); break;
            case "C": introMain.OnEndSkill_Normal(); break;
            case "F": introMain.OnEnd_USE_MP(); break;
            case "B": introMain.OnEnd_Dragon(); break;
        }
    }
}
