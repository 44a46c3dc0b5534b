/*
 * Shows at most one of five speech bubbles at a time: each Play method passes its bubble to Show,
 * which activates that bubble and deactivates the other four, and Stop passes null to hide all of
 * them.
 */
using UnityEngine;

/// <summary>
/// The speech bubbles of the story, one per line; each Play shows its bubble alone.
/// </summary>
public class UI_TEXT_ENEMY : MonoBehaviour
{
    public GameObject textEnemy;
    public GameObject textPlayer;
    public GameObject textEnemy_II;
    public GameObject textPlayer_Lose;
    public GameObject textEnemy_End;

    public void Play()
    {
        Show(textEnemy);
    }

    public void PlayTextPlayer()
    {
        Show(textPlayer);
    }

    public void PlayText_Enmey_II()
    {
        Show(textEnemy_II);
    }

    public void PlayText_Player_Lose()
    {
        Show(textPlayer_Lose);
    }

    public void PlayText_Enemy_End()
    {
        Show(textEnemy_End);
    }

    public void Stop()
    {
        Show(null);
    }

    void Show(GameObject text)
    {
        foreach (GameObject go in new[] { textEnemy, textPlayer, textEnemy_II, textPlayer_Lose, textEnemy_End })
        {
            // All five fields are switched on every call, so none may be left unset.
            go.SetActive(go == text);
        }
    }
}
