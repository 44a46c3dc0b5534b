using UnityEngine;

/// <summary>
/// Sets the time scale each frame: timeSacleOnHit while slowOnHit, else 1.
/// </summary>
public class SlowMotionManager : MonoBehaviour
{
    public static SlowMotionManager Instance;
    public bool slowOnHit;
    public float timeSacleOnHit = 0.25f;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // A game paused by Logic.PAUSE stays paused until Logic.UNPAUSE.
        if (Time.timeScale == 0f)
        {
            return;
        }
        Time.timeScale = slowOnHit ? timeSacleOnHit : 1f;
    }
}
