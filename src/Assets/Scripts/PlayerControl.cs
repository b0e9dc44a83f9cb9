/*
 * Drives a player character each frame from InputManager button states. After the Unit base
 * update, it checks ground contact and refreshes the grace-jump counter. Only while control is
 * true does it handle walking, jumping, B attacks and C spells. It then ticks the shared attack
 * cooldown and any walk back to a start point. Attacks and the air jump spend mana through
 * PlayerMP and fire matching triggers on both this unit and its PlayerStand. control is the AND of
 * five flags: CtrlFalse clears them, and CtrlTrue restores all except gameOver.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//玩家控制器，控制角色的動作
public class PlayerControl : Unit
{
    [Header("PlayerControl")]
    public PlayerMP playerMP;
    public PlayerSP playerSP;
    public PlayerIggy playerIggy;

    private bool moving;
    /// <summary>
    /// jumpVelocity launches ground and grace jumps; airJumpVelocity launches the mana-costing
    /// second jump.
    /// </summary>
    public float jumpVelocity = 20;
    public float airJumpVelocity = 10;
    private bool grounded;//檢查地板
    /// <summary>
    /// preGrounded keeps last frame's result so Ground can spot the frame of landing.
    /// </summary>
    private bool preGrounded;
    public Transform[] groundCheck;
    public AudioClip groundSfx;

    private bool dash;
    private float dashTimer;
    private float dashSpeed;

    private bool airJump;
    /// <summary>
    /// Counted in frames, not seconds: a grounded frame resets graceTimer to 10, and each airborne
    /// frame lowers it. A jump is therefore accepted on the first nine airborne frames (9 down to
    /// 1), and on the tenth the timer reads 0.
    /// </summary>
    private readonly int graceJumpTime = 10;
    private int graceTimer;

    [Header("Stand")]
    public PlayerStand playerStand;
    /// <summary>
    /// Both arrays are indexed as 0 standing ground attack, 1 moving ground attack, 2 air attack
    /// and 3 air jump, so each needs four entries.
    /// </summary>
    public int[] cost;
    public float[] attackSpeed;
    private float attackTimer;
    /// <summary>
    /// When spellGrounded is true, the C button does nothing in the air.
    /// </summary>
    public bool spellGrounded;
    public int spellCost;

    //邏輯相關
    private InputManager inputManager;

    [Header("Control")]
    public bool control = true;
    /// <summary>
    /// Each flag is one separate reason to block input; control is true only while all five are
    /// true.
    /// </summary>
    private bool ctrlGameOver = true;
    private bool ctrlDamage = true;
    private bool ctrlCutscene = true;
    private bool ctrlSelf = true;
    private bool ctrlEnemy = true;

    [Header("System")]
    private bool moveToStartPoint;
    /// <summary>
    /// startPoint is the target of the walk that Abysm starts.
    /// </summary>
    private Vector2 startPoint;

    public override void Awake()
    {
        base.Awake();
        // Needs a scene object named Control that carries an InputManager.
        inputManager = GameObject.Find("Control").GetComponent<InputManager>();
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();


        // Ground runs first, so the grace timer and this frame's jump checks see current contact.
        Ground();

        //grace jump
        if (grounded)
            graceTimer = graceJumpTime;
        else
            graceTimer--;

        if (control)
        {
            HorizontalMovement();
            VerticalMovement();
            BButtonDown();
            CButtonDown();
        }

        // The cooldown keeps ticking even while input is blocked.
        AttackTimer();

        if (moveToStartPoint)
        {
            transform.position = Vector2.MoveTowards(transform.position, startPoint, Time.deltaTime * moveSpeed);
            // Arrival uses exact equality, which MoveTowards reaches by snapping onto the target.
            // Then Iggy's work ends, the cutscene block is lifted and the invulnerability set by
            // Abysm is cleared.
            if (Vector2.Distance(startPoint, transform.position) == 0)
            {
                playerIggy.ExitWork();
                moveToStartPoint = false;
                CtrlTrue(Ctrl.cutscene);
                InvulnerableFalse();
            }

        }
    }

    /// <summary>
    /// Once the timer drops to 0 or below, it is set to exactly 0, the value that the attack and
    /// air-jump checks wait for.
    /// </summary>
    void AttackTimer()
    {
        if (attackTimer > 0)
            attackTimer -= Time.deltaTime;
        else
            attackTimer = 0;
    }

    #region Movement
    void HorizontalMovement()
    {
        //check keyboard input
        //move left
        if (inputManager.ArrowLeft == InputManager.ButtonStates.ButtonPressed)
        {
            // Left and right are checked separately, so holding both runs left and then right,
            // which ends this frame moving and facing right.
            Move(-1);
            Direction(1);
        }

        //move right
        if (inputManager.ArrowRight == InputManager.ButtonStates.ButtonPressed)
        {
            Move(1);
            Direction(0);
        }

        //idle
        if (inputManager.ArrowLeft == 0 && inputManager.ArrowRight == 0)
        {
            Move(0);
        }

        // While dashTimer is positive, the dash overrides the walking velocity set above and
        // zeroes vertical speed, in the facing direction; afterwards this block stops applying
        // even though dash stays true.
        if (dash && dashTimer > 0)
        {
            dashTimer -= Time.deltaTime;
            int i = isFacingRight ? 1 : -1;
            body2D.velocity = new Vector2(dashSpeed * i, 0);
        }
    }

    /// <summary>
    /// StandSilverC calls this from its jump-attack handler with 0.2 seconds and a speed of 16 or
    /// 32.
    /// </summary>
    public void StartDash(float dashTime, float speed)
    {
        dash = true;
        dashTimer = dashTime;
        dashSpeed = speed;
    }

    void VerticalMovement()
    {
        if (inputManager.AButton == InputManager.ButtonStates.ButtonDown)
        {
            //grounded jump
            if (grounded)
            {
                // graceTimer is set to -1 so the same airborne stretch cannot give a second grace
                // jump.
                graceTimer = -1;
                transform.position = new Vector2(transform.position.x, transform.position.y + 0.2f);
                body2D.velocity = new Vector2(body2D.velocity.x, jumpVelocity);
            }
            //grace jump
            else if (graceTimer > 0)
            {
                graceTimer = -1;
                transform.position = new Vector2(transform.position.x, transform.position.y + 0.2f);
                body2D.velocity = new Vector2(body2D.velocity.x, jumpVelocity);

            }
            //air jump
            else if(airJump)
            {
                // The air jump shares the cooldown and spends cost[3]. It is used up until Ground
                // restores it on landing; if mana is short, it stays available.
                if(attackTimer != 0)
                    return;

                if(playerMP.CostToAttack(cost[3]))
                {
                    SetTriggerJumpJump();
                    body2D.velocity = new Vector2(body2D.velocity.x, airJumpVelocity);
                    airJump = false;
                    playerStand.SetTriggerJumpJump(isFacingRight);
                    attackTimer = attackSpeed[3];
                }
            }
        }
        else if (inputManager.AButton == InputManager.ButtonStates.ButtonUp)
        {
            // Releasing A cuts a rising jump short in bands; for example, at vertical speed 14 the
            // 12.6 band applies and speed drops to 3. Falling bodies are not touched.
            if (body2D.velocity.y > 16.7f)
                body2D.velocity = new Vector2(body2D.velocity.x, 5f);
            else if (body2D.velocity.y > 12.6f)
                body2D.velocity = new Vector2(body2D.velocity.x, 3f);
            else if (body2D.velocity.y > 6.3f)
                body2D.velocity = new Vector2(body2D.velocity.x, 1f);
            else if (body2D.velocity.y > 0)
                body2D.velocity = new Vector2(body2D.velocity.x, 0f);
        }
    }

    #endregion

    void BButtonDown()
    {
        // If mana is short, each branch returns before setting attackTimer, so a failed attempt
        // starts no cooldown.
        if (inputManager.BButton == InputManager.ButtonStates.ButtonDown)
        {
            if (attackTimer != 0)
                return;

            //grounded attack
            if (grounded && moving)
            {
                // The moving attack fires only the stand's trigger, not this unit's animator.
                if (playerMP.CostToAttack(cost[1]))
                    playerStand.SetTriggerMoveAttack(isFacingRight);
                else
                    return;
                attackTimer = attackSpeed[1];
            }
            else if (grounded)
            {
                if (playerMP.CostToAttack(cost[0]))
                {
                    SetTriggerAttack();
                    playerStand.SetTriggerAttack(isFacingRight);
                }
                else
                    return;
                attackTimer = attackSpeed[0];
            }
            //air attack
            else
            {
                if (playerMP.CostToAttack(cost[2]))
                {
                    SetTriggerJumpAttack();
                    playerStand.SetTriggerJumpAttack(isFacingRight);
                }
                else
                    return;
                attackTimer = attackSpeed[2];
            }
        }
    }

    void CButtonDown()
    {
        if (inputManager.CButton == InputManager.ButtonStates.ButtonDown)
        {
            // playerSP.CButtonDown decides whether the spell is paid for; only when it returns
            // true is the Spell trigger set.
            if (spellGrounded && !grounded)
                return;

            //action
            if(playerSP.CButtonDown(spellCost))
                SetTriggerSpell();
        }
    }

    #region Ctrl

    /// <summary>
    /// Sets vertical speed directly, but does nothing once HP is 0.
    /// </summary>
    public void Jumper(float y)
    {
        if (CurrentHP <= 0)
            return;

        body2D.velocity = new Vector2(body2D.velocity.x, y);
    }
   
    /// <summary>
    /// gameOver has no case here, so once CtrlFalse clears it, this method never sets it back.
    /// </summary>
    void CtrlTrue(Ctrl ctrl)
    {
        switch (ctrl)
        {

            case Ctrl.damage:
                ctrlDamage = true;
                break;
            case Ctrl.cutscene:
                ctrlCutscene = true;
                body2D.bodyType = RigidbodyType2D.Dynamic;
                break;
            case Ctrl.self:
                ctrlSelf = true;
                body2D.bodyType = RigidbodyType2D.Dynamic;
                break;
            case Ctrl.enemy:
                ctrlEnemy = true;
                body2D.bodyType = RigidbodyType2D.Dynamic;
                animator.speed = 1;
                break;
            default:
                break;
        }

        control = ctrlGameOver && ctrlDamage && ctrlCutscene && ctrlSelf && ctrlEnemy;
    }
    /// <summary>
    /// Clears one flag. self also makes the body kinematic and enemy freezes the animator, while
    /// rigidbody true forces kinematic for any flag. A nonzero dur schedules CtrlTrue after dur
    /// seconds. Every call also zeroes velocity and stops walking.
    /// </summary>
    public void CtrlFalse(Ctrl ctrl, bool rigidbody = false, float dur = 0)
    {
        switch (ctrl)
        {
            case Ctrl.gameOver:
                ctrlGameOver = false;
                break;
            case Ctrl.damage:
                ctrlDamage = false;
                break;
            case Ctrl.cutscene:
                ctrlCutscene = false;
                break;
            case Ctrl.self:
                ctrlSelf = false;
                body2D.bodyType = RigidbodyType2D.Kinematic;
                break;
            case Ctrl.enemy:
                ctrlEnemy = false;
                animator.speed = 0f;
                break;
            default:
                break;
        }
        if (rigidbody)
            body2D.bodyType = RigidbodyType2D.Kinematic;
        if (dur != 0)
            StartCoroutine(CtrlFalseExit(ctrl, dur));

        body2D.velocity = new Vector2(0, 0);
        Move(0);

        control = ctrlGameOver && ctrlDamage && ctrlCutscene && ctrlSelf && ctrlEnemy;
    }
    public IEnumerator CtrlFalseExit(Ctrl ctrl, float dur)
    {
        yield return new WaitForSeconds(dur);
        CtrlTrue(ctrl);
    }

    #endregion

    /// <summary>
    /// A hit gives 1.5 seconds of flicker and invulnerability, but blocks input for only 0.3
    /// seconds.
    /// </summary>
    public override void GetDamage()
    {
        SetTriggerDamage();

        float delay = 1.5f;
        StartCoroutine(FlickerSpriteRenderer(spriteRenderer, delay));

        InvulnerableTrue();
        StartCoroutine(InvulnerableFalse(delay));

        CtrlFalse(Ctrl.damage, false, 0.3f);
    }

    private IEnumerator InvulnerableFalse(float delay)
    {
        yield return new WaitForSeconds(delay);
        InvulnerableFalse();
    }

    /// <summary>
    /// Sets the moving flag and horizontal speed, and keeps the current vertical speed.
    /// </summary>
    void Move(int i)
    {
        moving = (i != 0 ? true : false);
        body2D.velocity = new Vector2(i * moveSpeed, body2D.velocity.y);

        SetFloatMove(i);
    }

    /// <summary>
    /// 0 faces right with no rotation; 1 turns the body 180 degrees about Y to face left.
    /// </summary>
    void Direction(int i)
    {
        transform.rotation = Quaternion.Euler(new Vector3(0, 180 * i, 0));
        isFacingRight = (i == 0 ? true : false);   //0が右、1が左
    }

    void Ground()
    {
        // Counts as grounded if either linecast from the body to groundCheck[0] or groundCheck[1]
        // hits the Platforms layer, so the array needs two entries.
        grounded = Physics2D.Linecast(transform.position, groundCheck[0].position, 1 << LayerMask.NameToLayer("Platforms"))
            || Physics2D.Linecast(transform.position, groundCheck[1].position, 1 << LayerMask.NameToLayer("Platforms"));

        SetBoolGrounded(grounded);

        // Only on the landing frame does the sound play and the air jump come back.
        if (grounded && !preGrounded)
        {
            soundManager.PlaySE(groundSfx, transform.position, false);
            airJump = true;
        }

        preGrounded = grounded;
    }

    /// <summary>
    /// While the spell animation plays, the self flag blocks input and the body turns kinematic
    /// until the exit call.
    /// </summary>
    public void AnimSpell(bool enter)
    {
        if (enter)
        {
            CtrlFalse(Ctrl.self, false, 0);
        }
        else
        {
            CtrlTrue(Ctrl.self);
        }
    }

    void AnimSpell_Weapon()
    {
        playerStand.SetTriggerSpell(isFacingRight);
    }

    public enum Ctrl
    {
        gameOver,
        damage,
        cutscene,
        self,
        enemy
    }

    /// <summary>
    /// If Iggy is available, the player is made invulnerable, blocked with a kinematic body and
    /// walked back to v2; otherwise UpdateHP(-999) is applied.
    /// </summary>
    public void Abysm(Transform v2)
    {
        if (CurrentHP <= 0)
            return;

        if (playerIggy.isEnable())
        {
            playerIggy.EnterWork();
            CtrlFalse(Ctrl.cutscene, true, 0);
            InvulnerableTrue();
            startPoint = v2.position;
            moveToStartPoint = true;
        }
        else
        {
            UpdateHP(-999);
        }
    }
}
