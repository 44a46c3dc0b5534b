using UnityEngine;

/// <summary>
/// The move prompt's arrow from the hero to the point to touch or drag to.
/// </summary>
public class ArrowTouchManager : MonoBehaviour
{
    public Transform arrow;
    public Transform point;
    // How near the point a touch or the end of a drag must be.
    public float touchRange = 1f;

    private IntroMain introMain;

    public void SETUP(Vector3 posPlayer, Vector3 posTouch, IntroMain _introMain)
    {
        introMain = _introMain;
        arrow.position = posPlayer;
        point.position = posTouch;
        arrow.gameObject.SetActive(true);
        point.gameObject.SetActive(true);
    }

    // Called with the world point of a touch, or of the end of a drag.
    public void OnTouchUp(Vector3 posWorld)
    {
        if (!point.gameObject.activeInHierarchy || Vector3.Distance(posWorld, point.position) > touchRange)
        {
            return;
        }
        arrow.gameObject.SetActive(false);
        point.gameObject.SetActive(false);
        introMain.MovePlayer();
    }
}
