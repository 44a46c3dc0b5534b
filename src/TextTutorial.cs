using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prompt of a tutorial step; the "Hold ..." prompts also show the hold hint.
/// </summary>
public class TextTutorial : MonoBehaviour
{
    public Text text;
    public GameObject goHold;

    public void Show(string content, bool hold = false)
    {
        text.text = content;
        goHold.SetActive(hold);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
