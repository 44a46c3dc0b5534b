/*
 * Moves the story's enemy by script and plays its three skill effects. SetPoisition and MoveEnd
 * show the enemy and set a target; Update then steps toward it at moveSpeed units per scaled
 * second until it arrives. A move begun by MoveEnd hides the enemy on arrival.
 */
using UnityEngine;

/// <summary>
/// Enemy used only in the story; this class moves it by script and plays its skills.
/// </summary>
public class IntroEnemy : MonoBehaviour
{
    public float moveSpeed = 10f;
    public ParticleSystem effectDestroyPlanet;
    public ParticleSystem effectSkill_II;
    public ParticleSystem effectEnd;

    private Vector3 target;
    private bool moving;
    private bool moveEnd;

    public void _Start()
    {
        target = transform.position;
        moving = false;
        moveEnd = false;
    }

    public void DisableEnemy(Vector3 pos)
    {
        transform.position = pos;
        gameObject.SetActive(false);
    }

    // A later call redirects the move.
    public void SetPoisition(Vector3 pos)
    {
        gameObject.SetActive(true);
        target = pos;
        moving = true;
    }

    // Flies to pos and hides there.
    public void MoveEnd(Vector3 pos)
    {
        moveEnd = true;
        SetPoisition(pos);
    }

    void Update()
    {
        if (moving)
        {
            // MoveTowards never overshoots: at 10 units a second and 1/60 s a frame the step is
            // about 0.17, so a 10-unit flight takes 60 frames; while paused, deltaTime is 0 and
            // the enemy stays put.
            transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
            // MoveTowards lands exactly on the target once it is within a step, so the move ends
            // on that frame.
            if (Vector3.Distance(transform.position, target) < 0.05f)
            {
                moving = false;
                if (moveEnd)
                {
                    // moveEnd is reset only by _Start, so after a MoveEnd every later move also
                    // ends hidden.
                    gameObject.SetActive(false);
                }
            }
        }
    }

    public void CallSkill_DestroyPlanet()
    {
        PlayEffect(effectDestroyPlanet);
    }

    public void CallSkill_II()
    {
        PlayEffect(effectSkill_II);
    }

    public void CallSkill_End()
    {
        PlayEffect(effectEnd);
    }

    void PlayEffect(ParticleSystem effect)
    {
        effect.transform.position = transform.position;
        // Clear then Play restarts an effect that is already playing, now at the enemy's position.
        effect.Clear();
        effect.Play();
    }
}
