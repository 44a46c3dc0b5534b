/*
 * Runs a scripted story intro and tutorial as a chain of coroutines timed in real seconds, so slow
 * motion set through SlowMotionManager does not stretch the schedule. Awake picks story mode from
 * sceneIntro and either prepares the intro objects or destroys them and enables touch movement.
 * Each OnEnd… handler, or the hero's arrival callback, starts the next coroutine. That coroutine
 * moves the ProCamera2D camera between the player, the enemy and this object, drives the intro
 * characters, and ends by showing a tutorial prompt with one skill button active. Update shares
 * planet state with the coroutines: they set scaleTemp, startSkill, target and movingPlanet, and
 * Update shrinks and slides the planet every frame.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using System.Collections;
using UnityEngine;
public class IntroMain : MonoBehaviour
{
    public TouchMoveControl touchMove;

    public GameObject HUD_Intro;
    public GameObject UI_Main;
    //---------------------------//
    public ProCamera2D procam2D;
    public Transform planet;
    public Transform target_cam_player;


    public Transform panelIntro;
    //--------------------//
    public Transform targetEnemy;
    public Transform e_posStart;
    public Transform e_posEnd;


    public Transform targetPlayer;
    public Transform p_posStart;
    public Transform p_posEnd;

    /// <summary>
    /// Holds the same Transform as this object, not a copy, so moving it moves this object.
    /// </summary>
    private Transform defaultTrans;
    //--------------------//
    public float zoomInValue;
    public float zoomOutValue;
    //--------------------//
    public UI_TEXT_ENEMY ui_text_Enemy;
    public IntroEnemy introEnemy;
    //--------------------//
    public IntroPlayer introPlayer;
    public TextTutorial textTutorial;
    public Transform transTouch;
    public GameObject uiEndStore;
    //--------------------//
    public bool sceneIntro;
    /// <summary>
    /// While set, Update slides the planet toward target at moveSpeed units per scaled second and
    /// clears the flag within 0.2 units of it.
    /// </summary>
    private bool movingPlanet;
    private Vector3 target = Vector3.zero;
    private float moveSpeed = 10f;

    /// <summary>
    /// While set, Update shrinks the planet from scaleTemp by 0.025 per frame until scaleTemp is no
    /// longer above 3.
    /// </summary>
    private bool startSkill;
    private float scaleTemp;
    public TutorialIntro tutorialIntro;
    //--------------------//

    public ArrowTouchManager arrowTouchManager;

    //-------------//
    [Header("FADE FADE")]
    public AnimatorPopUpScript animFade;
    public Transform transEnemy_Move_End;

    [Header("Teleport-Teleport")]
    public ParticleSystem parS;
    /// <summary>
    /// Set for 0.5 real seconds after a teleport effect starts, so Update can advance the particles
    /// itself while time is slowed.
    /// </summary>
    private bool playteleport;

    private void Awake()
    {
        // The inspector flag sceneIntro decides, through Logic.isStory, which branch below runs.
        Logic.isStory = sceneIntro;

        if (Logic.isStory)
        {
            Logic.missing = true;

            panelIntro.gameObject.SetActive(true);

            // The tutorial, player and enemy intro scripts are prepared here, before Start
            // schedules DisablePlayer_Enemy.
            tutorialIntro._Start();
            introPlayer._Start();
            introEnemy._Start();



            touchMove.enabled = false;

            planet.gameObject.SetActive(true);
        }
        else
        {
            Logic.missing = false;

            Destroy(tutorialIntro.gameObject);
            // Unity defers Destroy until the end of the frame, so the remaining lines of this
            // branch still run.
            Destroy(gameObject);

            procam2D.gameObject.SetActive(false);
            Destroy(planet.gameObject);
            Destroy(HUD_Intro);

            // Unity objects convert to false once destroyed or unassigned, so these checks skip
            // missing intro scripts.
            if (introPlayer)
                introPlayer.enabled = false;
            if (introEnemy)
                introEnemy.enabled = false;

            touchMove.enabled = true;

        }
    }

    // Use this for initialization
    void Start()
    {
        defaultTrans = transform;
        // This object sits at the world origin, and later steps use it as a fixed camera target by
        // passing transform to AddCameraTarget.
        defaultTrans.position = Vector2.zero;

        // Invoke counts scaled time, unlike the coroutines below, which wait in real seconds.
        Invoke("DisablePlayer_Enemy", 0.5f);


        // This 7 is what EnemyCallSkill later copies into scaleTemp, so the first shrink in Update
        // runs from 7 down to 3, about 160 frames.
        planet.localScale = new Vector3(7f, 7f, 7f);

        UI_Main.SetActive(false);

        Manager.Instance.HideHUDCoin();
    }

    public void TargetEnemy()
    {
        procam2D.RemoveAllCameraTargets();
        procam2D.AddCameraTarget(targetEnemy, 1f, 1f, 0.5f, Vector2.zero);
        // Eases the camera size to zoomInValue over 0.25 s, after a 0.5 s blend onto the enemy.
        procam2D.UpdateScreenSize(zoomInValue, 0.25f, EaseType.EaseIn);
    }
    public void TargetPlayer()
    {
        procam2D.RemoveAllCameraTargets();
        procam2D.AddCameraTarget(introPlayer.transform, 1f, 1f, 0f, Vector2.zero);
        // Frames the player slightly wider than the enemy shot; with a zoomInValue of 3, the size
        // becomes 3.6 over 0.5 s.
        procam2D.UpdateScreenSize(zoomInValue + 0.6f, 0.5f, EaseType.EaseIn);
    }
    public void OnEndIntroAim()
    {
        ShowPlanet();
    }

    public void DisablePlayer_Enemy()
    {
        // OnStart places the player at p_posStart and deactivates it; it reappears only through
        // OnActive.
        introPlayer.OnStart(p_posStart.position);
        introEnemy.DisableEnemy(e_posStart.position);
    }

    public void ShowPlanet()
    {
        procam2D.gameObject.SetActive(true);
        // UI_Main is hidden each time the camera comes back for a cutscene.
        UI_Main.SetActive(false);
        StartCoroutine(delayShowPlanet());
    }

    IEnumerator delayShowPlanet()
    {
        // The steps run 1 + 2 + 1 + 1 real seconds apart: zoom out, move the enemy to its end
        // point, set it beside targetEnemy and focus on it, then the taunt.
        yield return new WaitForSecondsRealtime(1f);
        procam2D.UpdateScreenSize(zoomOutValue, 2f, EaseType.EaseIn);

        yield return new WaitForSecondsRealtime(2f);
        introEnemy.SetPoisition(e_posEnd.position);

        yield return new WaitForSecondsRealtime(1f);
        Vector3 temp = targetEnemy.position;
        // The enemy is put 0.25 right and 0.5 below targetEnemy, so it shows up near the point the
        // camera then centres on.
        temp.y -= 0.5f;
        temp.x += 0.25f;
        introEnemy.SetPoisition(temp);
        TargetEnemy();

        yield return new WaitForSecondsRealtime(1f);
        ShowUI_TextEnemy();
    }



    public void ShowUI_TextEnemy()
    {
        ui_text_Enemy.Play();
        StartCoroutine(delayShow_TextEnemy());
    }

    IEnumerator delayShow_TextEnemy()
    {
        yield return new WaitForSecondsRealtime(2f);
        procam2D.RemoveAllCameraTargets();
        // The camera is released and zoomed out before the enemy's skill starts, so the blast is
        // seen whole.
        procam2D.UpdateScreenSize(zoomOutValue, 0.8f, EaseType.Linear);
        ui_text_Enemy.Stop();
        EnemyCallSkill();

        yield return new WaitForSecondsRealtime(0.5f);
        procam2D.HorizontalFollowSmoothness = 0.25f;
        procam2D.VerticalFollowSmoothness = 0.1f;
        // The camera now follows this object at the origin, blending in over 0.5 s.
        procam2D.AddCameraTarget(transform, 1f, 1f, 0.5f, Vector2.zero);
        yield return new WaitForSecondsRealtime(2f);
        // Both planet flags start together: the planet shrinks from the scale EnemyCallSkill
        // captured and slides 4 left and 0.4 up of where it stood.
        startSkill = true;
        movingPlanet = true;
        target = planet.position;
        target.y += 0.4f;
        target.x -= 4f;
        yield return new WaitForSecondsRealtime(0.5f);
        procam2D.RemoveAllCameraTargets();
        TargetPlayer();
        yield return new WaitForSecondsRealtime(1f);
        // Reads the planet's position at this moment, 1.5 real seconds into its slide, so the hero
        // appears 0.7 left and 0.6 above wherever the planet has got to.
        Vector3 temp = planet.position;
        temp.x -= 0.7f;
        temp.y += 0.6f;
        PlayEffect_Teleport(temp);
        // The player grows from scaleMin while flying to p_posEnd; on arrival IntroPlayer calls
        // Logic.PAUSE and then _ShowTextPlayer, which continues this chain.
        introPlayer.OnActive(temp, p_posEnd.position);
    }

    public void EnemyCallSkill()
    {
        // EnemyCallSkill must run before startSkill is set, because the shrink in Update starts
        // from this captured scale.
        scaleTemp = planet.localScale.x;
        SlowMotionManager.Instance.slowOnHit = true;
        introEnemy.CallSkill_DestroyPlanet();
    }

    public void _ShowTextPlayer()
    {
        ui_text_Enemy.PlayTextPlayer();
        StartCoroutine(delayShowTextPlayer());
    }

    IEnumerator delayShowTextPlayer()
    {
        yield return new WaitForSecondsRealtime(2f);

        // The hit time scale is set before Logic.UNPAUSE, so the resumed scene runs under the new
        // value.
        SlowMotionManager.Instance.timeSacleOnHit = 0.02f;
        Logic.UNPAUSE();
       
        procam2D.RemoveAllCameraTargets();
        procam2D.HorizontalFollowSmoothness = 0.25f;
        procam2D.VerticalFollowSmoothness = 0.01f;
        procam2D.AddCameraTarget(transform, 1f, 1f, 0.1f, Vector2.zero);
        yield return new WaitForSecondsRealtime(0.5f);
        // A 0.01 s ease makes this zoom out almost instant.
        procam2D.UpdateScreenSize(zoomOutValue, 0.01f, EaseType.Linear);
        yield return new WaitForSecondsRealtime(1f);
        ui_text_Enemy.Stop();
        yield return new WaitForSecondsRealtime(1f);
        // Real-time waits keep the coroutine going after Logic.PAUSE, so ShowSkill still follows 1
        // s later.
        Logic.PAUSE();

        yield return new WaitForSecondsRealtime(1f);
        ShowSkill();
    }

    public void ShowSkill()
    {
        panelIntro.gameObject.SetActive(false);

        tutorialIntro.ShowButtons();

        // The camera object stays off while the skill buttons are on screen; the OnEnd handlers
        // switch it back on.
        procam2D.gameObject.SetActive(false);

        tutorialIntro.ActiveSkill_E();

        textTutorial.Show("Tap button to Upgrade Hero.");
    }

    public void OnEndSkill_Kame()
    {
        StartCoroutine(delayOnEndSkill_Kame());
    }

    IEnumerator delayOnEndSkill_Kame()
    {
        // EndEffectPowerUp runs at once, and the camera returns only after 2 real seconds.
        UI_Main.SetActive(false);
        tutorialIntro.EndEffectPowerUp();
        yield return new WaitForSecondsRealtime(2f);
        procam2D.gameObject.SetActive(true);

        procam2D.UpdateScreenSize(zoomInValue + 0.8f, 1f, EaseType.EaseIn);
        yield return new WaitForSecondsRealtime(0.5f);
        // Slow motion at 0.25 lasts 0.8 real seconds, while the camera zooms in and recentres on
        // this object.
        SlowMotionManager.Instance.slowOnHit = true;
        SlowMotionManager.Instance.timeSacleOnHit = 0.25f;

        procam2D.RemoveAllCameraTargets();
        procam2D.HorizontalFollowSmoothness = 0.25f;
        procam2D.VerticalFollowSmoothness = 0.25f;


        procam2D.AddCameraTarget(transform, 1f, 1f, 0.25f);

        yield return new WaitForSecondsRealtime(0.8f);
        SlowMotionManager.Instance.slowOnHit = false;
        procam2D.UpdateScreenSize(zoomOutValue, 0.5f, EaseType.EaseOut);

        yield return new WaitForSecondsRealtime(3f);
        // This MovePosition has 3.5 real seconds after the zoom out before Logic.PAUSE and the
        // shoot tutorial.
        introPlayer.MovePosition(p_posEnd.position);

        yield return new WaitForSecondsRealtime(0.5f);
        Logic.PAUSE();
        Tutorial_ShootNormal();
    }

    /// <summary>
    /// END SKILL E DRAGON
    /// </summary>
    public void OnEndSkill_E()
    {
        procam2D.gameObject.SetActive(true);
        UI_Main.SetActive(false);

        TargetPlayer();
        // This overrides TargetPlayer's size with zoomInValue + 2 over 0.25 s, a wider shot of the
        // player.
        procam2D.UpdateScreenSize(zoomInValue + 2f, 0.25f, EaseType.EaseIn);
        StartCoroutine(delayOnEndSkill_E());
    }
    IEnumerator delayOnEndSkill_E()
    {
        yield return new WaitForSecondsRealtime(1f);
        movingPlanet = true;
        target = planet.position;
        // This slide changes only x, 4 to the left; y stays where it is.
        target.x -= 4f;
        yield return new WaitForSecondsRealtime(1f);
        procam2D.RemoveAllCameraTargets();
        procam2D.HorizontalFollowSmoothness = 0.25f;
        procam2D.AddCameraTarget(transform, 1f, 1f, 1f, Vector2.zero);
        yield return new WaitForSecondsRealtime(0.5f);
        procam2D.UpdateScreenSize(zoomOutValue, 0.5f, EaseType.EaseOut);
        yield return new WaitForSecondsRealtime(1f);
        IntroEnemySkill_II();
        yield return new WaitForSecondsRealtime(1f);
        MoveTutorial();
    }

    public void IntroEnemySkill_II()
    {
        introEnemy.CallSkill_II();
    }

    void MoveTutorial()
    {
        tutorialIntro.HideButtons();
        Logic.PAUSE();
        // Passes the player's position, the touch goal and this IntroMain to the arrow guide, and
        // the camera object is switched off while the guide is shown.
        arrowTouchManager.SETUP(introPlayer.transform.position, transTouch.position,this);
        procam2D.gameObject.SetActive(false);

        textTutorial.Show("Drag charracter (or touch) move to position.");
    }

    public void MovePlayer()
    {
        textTutorial.Hide();
        // Uses the same touch point the arrow guide was given, so the player walks to where the
        // guide pointed.
        introPlayer.MovePosition(transTouch.position);
        Logic.UNPAUSE();

        StartCoroutine(delayMovePlayer());
    }

    IEnumerator delayMovePlayer()
    {
        yield return new WaitForSecondsRealtime(0.25f);
        // The enemy moves to e_posEnd during 1.5 real seconds of 0.25 slow motion, then time is
        // restored and paused for the Kame prompt.
        SlowMotionManager.Instance.slowOnHit = true;
        SlowMotionManager.Instance.timeSacleOnHit = 0.25f;
        introEnemy.SetPoisition(e_posEnd.position);
        yield return new WaitForSecondsRealtime(1.5f);
        SlowMotionManager.Instance.slowOnHit = false;
        Logic.PAUSE();
        Tutorial_Kame();

    }

    public void Tutorial_Kame()
    {
        textTutorial.Show("Hold the Skill button as long as you can to make skill stronger.", true);
        tutorialIntro.ShowButtons_Kame();
        tutorialIntro.ActiveSkill_D();
    }

    public void Tutorial_ShootNormal()
    {
        procam2D.gameObject.SetActive(false);

        textTutorial.Show("Tap Button use skill Shoot.");

        tutorialIntro.ShowButtons();

        tutorialIntro.ActiveSkill_C();
    }

    public void OnEndSkill_Normal()
    {
        textTutorial.Hide();
        // The HUD is shown here, after the first shoot skill; earlier prompts run without it.
        tutorialIntro.ShowHUD();
        StartCoroutine(delayOnEndSkill_Normal());
    }

    IEnumerator delayOnEndSkill_Normal()
    {
        yield return new WaitForSecondsRealtime(2f);

        Logic.PAUSE();

        Tutorial_USE_MP();
    }

    public void Tutorial_USE_MP()
    {
        textTutorial.Show("Tap Button To Restore Mana.");
        tutorialIntro.ActiveSkill_F();
    }

    public void OnEnd_USE_MP()
    {
        textTutorial.Hide();
        Vector3 temp_Player = p_posEnd.position;
        // Player and enemy step 1 unit toward each other, horizontally, and 0.7 up from their end
        // points; after 0.5 s they move 2 units apart at the base height.
        temp_Player.x -= 1f;
        temp_Player.y += 0.7f;
        introPlayer.MovePosition(temp_Player);

        Vector3 temp_Enemy = e_posEnd.position;
        temp_Enemy.x += 1f;
        temp_Enemy.y += 0.7f;
        introEnemy.SetPoisition(temp_Enemy);

        StartCoroutine(delayOnEnd_USE_MP());
    }

    IEnumerator delayOnEnd_USE_MP()
    {
        yield return new WaitForSecondsRealtime(0.5f);

        Vector3 temp = p_posEnd.position;
        temp.x -= 2f;
        introPlayer.MovePosition(temp);
        Vector3 temp_e = e_posEnd.position;

        temp_e.x += 2f;
        introEnemy.SetPoisition(temp_e);
        yield return new WaitForSecondsRealtime(1.5f);
        Logic.PAUSE();
        Tutorial_Dragon();
    }

    void Tutorial_Dragon()
    {
        textTutorial.Show("Hold the Skill button as long as you can to make skill stronger!", true);

        tutorialIntro.ShowButtons_Kame();

        tutorialIntro.ActiveSkill_B();
    }

    public void OnEnd_Dragon()
    {
        StartCoroutine(delayOnEnd_Dragon());
        // StartCoroutine runs up to its first yield at once, so EndEffectPowerUp fires before the
        // text is hidden.
        textTutorial.Hide();
    }

    IEnumerator delayOnEnd_Dragon()
    {
        tutorialIntro.EndEffectPowerUp();
        
        yield return new WaitForSecondsRealtime(2f);
        procam2D.gameObject.SetActive(true);
        UI_Main.SetActive(false);

        procam2D.RemoveAllCameraTargets();
        yield return new WaitForSecondsRealtime(1f);

        SlowMotionManager.Instance.slowOnHit = true;
        SlowMotionManager.Instance.timeSacleOnHit = 0.25f;
        procam2D.HorizontalFollowSmoothness = 0.1f;
        procam2D.VerticalFollowSmoothness = 0.1f;
        // The camera follows the enemy with a near-zero blend and both smoothness values at 0.1,
        // while time runs at 0.25 for 2 real seconds.
        procam2D.AddCameraTarget(targetEnemy, 1f, 1f, .01f, Vector2.zero);
        procam2D.UpdateScreenSize(zoomInValue, 0.5f, EaseType.EaseIn);

        yield return new WaitForSecondsRealtime(2f);
        SlowMotionManager.Instance.slowOnHit = false;

        ui_text_Enemy.PlayText_Enmey_II();
        yield return new WaitForSecondsRealtime(3f);
        ui_text_Enemy.Stop();
        Vector3 posN = introEnemy.transform.position;
        // Lowers the enemy 0.8 from wherever it stands now, not from a fixed point, just before
        // its final skill.
        posN.y -= 0.8f;
        introEnemy.SetPoisition(posN);
        yield return new WaitForSecondsRealtime(1f);
        Call_Skill_Enemy();
    }

    public void Call_Skill_Enemy()
    {
        SlowMotionManager.Instance.slowOnHit = true;
        introEnemy.CallSkill_End();
        StartCoroutine(delayCall_Skill_Enemy());
    }

    IEnumerator delayCall_Skill_Enemy()
    {
        yield return new WaitForSecondsRealtime(2.5f);

        procam2D.RemoveAllCameraTargets();
        procam2D.VerticalFollowSmoothness = 0.1f;
        procam2D.HorizontalFollowSmoothness = 0.05f;
        procam2D.AddCameraTarget(transform, 1f, 1f, 0.01f, Vector2.zero);

        yield return new WaitForSecondsRealtime(0.01f);
        procam2D.UpdateScreenSize(zoomOutValue, 0.5f, EaseType.EaseOut);

        yield return new WaitForSecondsRealtime(1f);
        procam2D.RemoveAllCameraTargets();
        // Looks up a child named posTargetEnd under the player; Transform.Find returns null if no
        // child has that name.
        procam2D.AddCameraTarget(introPlayer.transform.Find("posTargetEnd"), 1f, 1f, 2f, Vector2.zero);
        procam2D.UpdateScreenSize(zoomInValue + 1.38f, 0.8f, EaseType.EaseIn);



        // This shot holds for 15 real seconds before the player's losing line.
        yield return new WaitForSecondsRealtime(15f);
        ui_text_Enemy.PlayText_Player_Lose();


        yield return new WaitForSecondsRealtime(1f);
        animFade.show();
        yield return new WaitForSecondsRealtime(0.5f);
        // Zero smoothness lets the camera jump to the enemy while the fade covers the screen.
        procam2D.HorizontalFollowSmoothness = 0f;
        procam2D.VerticalFollowSmoothness = 0f;
        TargetEnemy();
        yield return new WaitForSecondsRealtime(1f);
        animFade.hide();
        SlowMotionManager.Instance.slowOnHit = false;

        ui_text_Enemy.PlayText_Enemy_End();


        yield return new WaitForSecondsRealtime(5f);

        procam2D.RemoveAllCameraTargets();
        procam2D.HorizontalFollowSmoothness = 0.25f;
        procam2D.VerticalFollowSmoothness = 0.5f;



        // Zooms to 2 less than the usual zoomOutValue while the enemy leaves.
        procam2D.UpdateScreenSize(zoomOutValue - 2f, 1f, EaseType.EaseOut);
        procam2D.AddCameraTarget(transform, 1f, 1f, 2f, Vector2.zero);


        ui_text_Enemy.Stop();


        Enemy_Move_End();

        yield return new WaitForSecondsRealtime(2.8f);
        animFade.show();
        yield return new WaitForSecondsRealtime(0.5f);
        // Keeps the player's position from before the snap to (1, 1.5); 4 units to the right of it
        // becomes the target of the closing flight.
        Vector3 temp = introPlayer.transform.position;
        introPlayer.transform.position = new Vector3(1f, 1.5f);

        procam2D.RemoveAllCameraTargets();
        procam2D.HorizontalFollowSmoothness = 0f;
        procam2D.VerticalFollowSmoothness = 0f;
        procam2D.AddCameraTarget(introPlayer.transform, 1f, 1f, 0f, Vector2.zero);
        // The planet is reset to (1, -2) at scale 6, and startSkill shrinks it again to 3, about
        // 120 frames.
        planet.position = new Vector3(1f, -2f);
        scaleTemp = 6f;
        planet.localScale = new Vector3(scaleTemp, scaleTemp, scaleTemp);
        startSkill = true;
        // The jump happens behind the fade, which is lifted only after the frame has rendered.
        yield return new WaitForEndOfFrame();
        animFade.hide();
        temp.x += 4f;
        introPlayer.MoveEndStory(temp);
        yield return new WaitForSecondsRealtime(1f);
        procam2D.RemoveAllCameraTargets();
        procam2D.HorizontalFollowSmoothness = 0.25f;
        procam2D.VerticalFollowSmoothness = 0.25f;
        procam2D.AddCameraTarget(transform, 1f, 1f, 0.8f, Vector2.zero);
        procam2D.UpdateScreenSize(zoomOutValue, 1f, EaseType.EaseOut);

        movingPlanet = true;
        // The final slide takes the planet 4 right and 0.5 up of its reset position.
        target = planet.position;
        target.x += 4f;
        target.y += 0.5f;

        yield return new WaitForSecondsRealtime(2f);

        // IntroManager.Start reads this flag after the scene loads, clears it and starts the
        // button tutorial.
        Logic.ToTutorial = true;
        Manager.Instance.LoadSceneBefore(0);

        yield return new WaitForSecondsRealtime(0.5f);
        animFade.show();
        yield return new WaitForSecondsRealtime(0.3f);
        uiEndStore.SetActive(true);
        animFade.hide();
        yield return new WaitForSecondsRealtime(3f);
        animFade.show();
        yield return new WaitForSecondsRealtime(0.3f);
        // The scene load is requested first, and AcceptLoadScene is set only after the store panel
        // has shown for 3 s behind fades.
        Manager.Instance.AcceptLoadScene = true;
    }


    void Enemy_Move_End()
    {
        introEnemy.MoveEnd(transEnemy_Move_End.position);
    }

    // Update is called once per frame
    void Update()
    {
        // Both planet effects advance by frame and by Time.deltaTime, so the shrink follows the
        // frame rate and the slide slows with the time scale.
        if (startSkill)
        {
            if (scaleTemp > 3f)
            {
                scaleTemp -= 0.025f;
            }
            else
            {
                startSkill = false;
            }
            // The scale is written even on the frame that clears startSkill, so the last value
            // reached stays on the planet.
            planet.localScale = new Vector3(scaleTemp, scaleTemp, scaleTemp);
        }

        if (movingPlanet)
        {
            // Distance moved = time * speed.
            float distCovered = moveSpeed * Time.deltaTime;

            // Move our position a step closer to the target.
            planet.position = Vector3.MoveTowards(planet.position, target, distCovered);
            // A 0.2 stop radius ends the slide before it reaches the exact target.
            if (Vector3.Distance(planet.position, target) < 0.2f)
            {
                movingPlanet = false;
            }
        }


        // Below a time scale of 0.5 the particles are stepped by unscaled delta without
        // restarting, so the teleport plays at real speed during slow motion.
        if (playteleport && Time.timeScale < 0.5f)
        {
            parS.Simulate(Time.unscaledDeltaTime, true, false);
        }

    }

    public void PlayEffect_Teleport(Vector3 pos)
    {
        parS.transform.position = pos;
        // Clear before Play removes particles left from the previous teleport.
        parS.Clear();
        parS.Play();

        playteleport = true;
        StartCoroutine(delayPlayEffect_Teleport());
    }

    IEnumerator delayPlayEffect_Teleport()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        playteleport = false;
    }
}
