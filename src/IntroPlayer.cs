/*
 * Moves and scales the intro hero for IntroMain. OnActive grows the hero from scaleMin while it
 * flies to a target. The first arrival pauses through Logic and calls IntroMain._ShowTextPlayer.
 * MovePosition uses a separate flag that moves the hero without any callback. Both paths write the
 * same target field, so the last call decides where the hero goes. MoveEndStory reuses the growing
 * flight with endStory set, which suppresses the callback.
 */
using UnityEngine;
using System.Collections;

public class IntroPlayer : MonoBehaviour
{
    private PlayerMovement movement;
    private Vector3 target;
    public float moveSpeed = 18f;
    public float scaleMin = 0.2f;
    public float scaleMax = 1f;
    public IntroMain introMain;

    private bool endStory;
    private bool scaling;
    private bool moving;
    private float scaleTemp;
    public void _Start()
    {
        movement = GetComponent<PlayerMovement>();
        movement.enabled = false;
        // The IntroMain reference is taken from the object tagged INTROMAIN, replacing whatever
        // the inspector held.
        introMain = GameObject.FindGameObjectWithTag("INTROMAIN").GetComponent<IntroMain>();
    }

    public void OnStart(Vector3 posStart)
    {
        transform.position = posStart;
        gameObject.SetActive(false);
    }

    public void OnActive(Vector3 posStart, Vector3 posTarget)
    {
        endStory = false;
        gameObject.SetActive(true);
        transform.position = posStart;
        scaling = true;
        moving = true;
        scaleTemp = scaleMin;
        transform.localScale = new Vector3(scaleTemp, scaleTemp, scaleTemp);
        target = posTarget;
        // After one real second, a hero still on its way gets a second leg: the target moves 1.2
        // left and 0.7 down from posTarget.
        StartCoroutine(delayOnAcitve());

    }

    void Update()
    {
        if (moving)
        {
            // Distance moved = time * speed.
            float distCovered = moveSpeed * Time.deltaTime;

            // Move our position a step closer to the target.
            transform.position = Vector3.MoveTowards(transform.position, target, distCovered);
            // Arrival is within 0.05 units; only a flight started by OnActive, with endStory
            // false, triggers the pause and the next story step.
            if (Vector3.Distance(transform.position, target) < 0.05f)
            {
                moving = false;
                if (!endStory)
                {
                    Logic.PAUSE();
                    introMain._ShowTextPlayer();
                }
            }
        }


        if (scaling)
        {

            if (scaleTemp < scaleMax)
            {
                // Growth is 0.01 per frame, so from 0.2 to 1 it takes about 80 frames, and the
                // clamp keeps it in range.
                scaleTemp += 0.01f;
            }
            else
            {
                scaling = false;
            }
            scaleTemp = Mathf.Clamp(scaleTemp, scaleMin, scaleMax);

            transform.localScale = new Vector3(scaleTemp, scaleTemp, scaleTemp);


        }



        if (moveposition)
        {
            float distCovered = moveSpeed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target, distCovered);

            if (Vector3.Distance(transform.position, target) < 0.05f)
            {
                // Because moving and moveposition share target, a MovePosition during an OnActive
                // flight redirects both.
                moveposition = false;
            }

        }
    }

    IEnumerator delayOnAcitve()
    {
        yield return new WaitForSecondsRealtime(1f);
        // A hero that has already arrived stays there, so the arrival continues the story once.
        if (!moving)
        {
            yield break;
        }
        target.x -= 1.2f;
        target.y -= 0.7f;
    }

    private bool moveposition;

    public void MovePosition(Vector3 pos)
    {
        target = pos;
        moveposition = true;
    }

    public void MoveEndStory(Vector3 posTarget)
    {
        endStory = true;
        // Halving is cumulative: 18 becomes 9, and a second call would make it 4.5.
        moveSpeed /= 2f;
        scaling = true;
        moving = true;
        scaleTemp = scaleMin;
        transform.localScale = new Vector3(scaleTemp, scaleTemp, scaleTemp);
        target = posTarget;
    }
}
