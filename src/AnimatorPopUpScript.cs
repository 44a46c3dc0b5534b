using UnityEngine;

/// <summary>
/// The fade over the screen.
/// </summary>
public class AnimatorPopUpScript : MonoBehaviour
{
    public void show()
    {
        gameObject.SetActive(true);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
