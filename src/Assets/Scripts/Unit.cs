/*
 * Base for units that hold health, take hits and die, with virtual hooks for subclasses. Damage
 * and Dot first skip units that are dead or invulnerable. Damage also applies the shield checks
 * and sounds. Both route the change through UpdateHP, which clamps health, refreshes the slider
 * and floating numbers, and calls Death at zero. Death stops the body, triggers the death
 * animation, ends the level for the player and notifies each registered TilemapTrigger. Awake
 * loads the sounds, materials and scene objects the rest uses, so it must run before any damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Unit : MonoBehaviour
{
    [Header("Health")]
    public int MaximumHP;
    public int CurrentHP;
    public UISlider hpSlider;
    /// <summary>
    /// Invulnerable blocks both Damage and Dot. InvulnerableEver is set by GameOver and makes
    /// InvulnerableFalse leave Invulnerable on.
    /// </summary>
    bool Invulnerable;                          // In Invulnerable
    bool InvulnerableEver;                      // In Invulnerable ever
    public bool hideFloatImg;                   // true to hide float img
    /// <summary>
    /// Looked up in Awake and used in UpdateHP only when hideFloatImg is false.
    /// </summary>
    FloatImg floatImg;
    AudioClip damageSfx;
    Material whiteDefault;
    Material materialDefault;

    [Header("Defense")]
    public bool shield;                         // Absolute defense
    public bool facingShield;                   // Shield facing
    AudioClip armorSfx;

    [Header("Movement")]
    public float moveSpeed;

    [Header("System")]
    public List<TilemapTrigger> ud;             // tileUnitsDeath
    /// <summary>
    /// ud is walked on death only after SetUnitsDeath has set this flag.
    /// </summary>
    bool tileUnitsDeath;

    public bool isFacingRight = true;           // Who is facing right
    public SoundManager soundManager;

    // Component
    protected SpriteRenderer spriteRenderer;
    protected Animator animator;
    protected Rigidbody2D body2D;
    protected BoxCollider2D boxCollider2D;
    protected Shoot shoot;

    public virtual void Awake()
    {
        if (this.gameObject.tag == "Player")
        {
            // Each MaxHpUp level adds 20 maximum HP, so a level of 2 adds 40. This runs before
            // CurrentHP is set, so the player starts with full health that includes the bonus.
            MaximumHP += ReadAllText.PlayerData().MaxHpUp * 20;
            damageSfx = Resources.Load<AudioClip>("Audio/damagePlayer");
        }
        else
        {
            damageSfx = Resources.Load<AudioClip>("Audio/damageEnemy");
            // armorSfx is loaded only for units not tagged Player, so a shielded player blocks
            // hits without sound.
            armorSfx = Resources.Load<AudioClip>("Audio/armor");
        }
        CurrentHP = MaximumHP;
        if (hpSlider != null)
        {
            hpSlider.UpdateSlider(MaximumHP, CurrentHP);
        }
        if (hideFloatImg == false)
        {
            floatImg = GameObject.Find("FloatImg").GetComponent<FloatImg>();
        }
        whiteDefault = Resources.Load<Material>("Material/White");
        materialDefault = Resources.Load<Material>("Material/Default");

        soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        //unit's component
        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        body2D = GetComponent<Rigidbody2D>();
        boxCollider2D = GetComponent<BoxCollider2D>();
    }

    public virtual void Update()
    {
    }

    public virtual void GetDamage()
    {

    }

    public IEnumerator FlickerSpriteRenderer(SpriteRenderer sr, float flickerDuration)
    {
        // Swaps between the white and default materials every 0.05 s, one full flicker per 0.1 s.
        // The loop always ends on the default material. The last line covers a zero or negative
        // duration, where the loop never runs.
        float flickerStop = Time.time + flickerDuration;
        while (Time.time < flickerStop)
        {
            sr.material = whiteDefault;
            yield return new WaitForSeconds(0.05f);
            sr.material = materialDefault;
            yield return new WaitForSeconds(0.05f);
        }
        sr.material = materialDefault;
    }

    public void Damage(int attack, Vector2 attackerV2)
    {
        // Dead and invulnerable units return before the shield checks, so they play no armor
        // sound.
        if (CurrentHP <= 0)
        {
            return;
        }
        if (Invulnerable)
        {
            return;
        }

        if (shield)         //set Absolute defense
        {
            if (armorSfx != null)
            {
                soundManager.PlaySE(armorSfx, transform.position, false);
            }
            return;
        }

        // Blocks hits from the side the unit faces. Facing right blocks an attacker with a greater
        // x. A hit from behind, or from exactly the same x, goes through.
        if (facingShield)   //if need is facing shield
        {
            if (isFacingRight && attackerV2.x > transform.position.x)
            {
                if (armorSfx != null)
                {
                    soundManager.PlaySE(armorSfx, transform.position, false);
                }
                return;
            }
            else if (isFacingRight == false && attackerV2.x < transform.position.x)
            {
                if (armorSfx != null)
                {
                    soundManager.PlaySE(armorSfx, transform.position, false);
                }
                return;
            }
        }

        if (damageSfx != null)
        {
            soundManager.PlaySE(damageSfx, transform.position, false);
        }

        // Only a unit that survives reaches the GetDamage hook; a killing blow is handled by Death
        // inside UpdateHP.
        UpdateHP(attack * -1);
        if (CurrentHP > 0)
        {
            GetDamage();
        }
    }

    /// <summary>
    /// Skips the shields, sounds and GetDamage hook, and keeps only the dead and invulnerable
    /// checks.
    /// </summary>
    public void Dot(int attack)
    {
        if (CurrentHP <= 0)
        {
            return;
        }
        if (Invulnerable)
        {
            return;
        }

        UpdateHP(attack * -1);
    }

    public virtual void GainMaximumHp(int amount)
    {
        MaximumHP += amount;
        // Heals by 1000, clamped to the new maximum, which refills any unit missing 1000 HP or
        // less.
        UpdateHP(1000);
    }

    public virtual void UpdateHP(int amount)
    {
        int before = CurrentHP;
        CurrentHP += amount;
        // Health stays between 0 and MaximumHP: 10 HP with an amount of -25 gives -15, clamped to
        // 0.
        CurrentHP = Mathf.Clamp(CurrentHP, 0, MaximumHP);
        if (hpSlider != null)
        {
            hpSlider.UpdateSlider(MaximumHP, CurrentHP);
        }
        if (hideFloatImg == false)
        {
            if (amount > 0)
            {
                //float text
                floatImg.FloatNumber(transform.position, 2, CurrentHP - before);
            }
            else
            {
                // Layers other than 9 and 10 keep type 0. A loss shows the requested amount before
                // clamping, so -25 at 10 HP shows 25.
                int damageType = 0;
                if (gameObject.layer == 9)      // layer 9
                {   // get damage from player
                    damageType = 1;
                }
                else if (gameObject.layer == 10)     // layer 10
                {   // get damage from enemy
                    damageType = 0;
                }
                //float text
                floatImg.FloatNumber(transform.position, damageType, amount * -1);
            }
        }
        // Calls Death on every change that leaves health at 0. Callers other than Damage and Dot
        // do not check for an already dead unit, so Death can run again.
        if (CurrentHP <= 0)
        {
            Death();
        }
    }

    public virtual void Death()
    {
        CurrentHP = 0;
        if (animator != null)
        {
            SetTriggerDeath();
        }
        // The player keeps its collider after death.
        if (boxCollider2D != null && gameObject.tag != "Player")
        {
            boxCollider2D.enabled = false;
        }
        // Only non-static bodies have their velocity changed.
        if (body2D != null && body2D.bodyType != RigidbodyType2D.Static)
        {
            body2D.velocity = new Vector2(0, 0);
        }
        if (gameObject.tag == "Player")
        {
            GameObject.Find("LevelManager").GetComponent<LevelManager>().Lose();
        }
        if (tileUnitsDeath)
        {
            for (int i = 0; i < ud.Count; i++)
            {
                ud[i].UnitDeath();
            }
        }
    }

    public void GameOver()
    {
        // Sets the permanent flag first, so a later InvulnerableFalse cannot clear
        // invulnerability.
        InvulnerableEver = true;
        InvulnerableTrue();
    }

    protected virtual void InvulnerableTrue()
    {
        Invulnerable = true;
    }
    public virtual void InvulnerableFalse()
    {
        if (InvulnerableEver) { return; }
        Invulnerable = false;
    }

    public void SetUnitsDeath(TilemapTrigger u)
    {
        // Adding the same trigger twice stores it twice, so its UnitDeath runs twice on death.
        tileUnitsDeath = true;
        ud.Add(u);
    }

    public void PlayBossSE(AudioClip se)
    {
        soundManager.PlayBossSE(se);
    }

    // functions of animator
    protected void SetTriggerIntro1() { animator.SetTrigger("Intro1"); }
    /// <summary>
    /// These helpers assume animator is not null; only Death checks for that before calling one.
    /// </summary>
    protected void SetTriggerIntro2() { animator.SetTrigger("Intro2"); }
    protected void SetTriggerDamage() { animator.SetTrigger("Damage"); }
    protected void SetTriggerDeath() { animator.SetTrigger("Death"); }


    protected void SetBoolGrounded(bool b) { animator.SetBool("Grounded", b); }
    protected void SetTriggerIdle() { animator.SetTrigger("Idle"); }

    protected void SetFloatState(float f) { animator.SetFloat("State", f + 0); }     // patrol & root animator
    /// <summary>
    /// Move takes the absolute value, so -1 and 1 both set it to 1.
    /// </summary>
    protected void SetFloatMove(int i) { animator.SetFloat("Move", Mathf.Abs(i + 0f)); }
    protected void SetTriggerMove() { animator.SetTrigger("Move"); }
    protected void SetTriggerMove1() { animator.SetTrigger("Move1"); }
    protected void SetTriggerMove2() { animator.SetTrigger("Move2"); }

    protected void SetTriggerJump() { animator.SetTrigger("Jump"); }

    protected void SetTriggerAttack() { animator.SetTrigger("Attack"); }
    protected void SetTriggerMoveAttack() { animator.SetTrigger("MoveAttack"); }
    protected void SetTriggerJumpAttack() { animator.SetTrigger("JumpAttack"); }
    protected void SetTriggerJumpAttack_1() { animator.SetTrigger("JumpAttack_1"); }
    protected void SetTriggerJumpJump() { animator.SetTrigger("JumpJump"); }

    protected void SetTriggerShoot() { animator.SetTrigger("Shoot"); }

    protected void SetTriggerSpell() { animator.SetTrigger("Spell"); }
    protected void SetTriggerSpell_1() { animator.SetTrigger("Spell_1"); }
    protected void SetTriggerSpell1() { animator.SetTrigger("Spell1"); }
}
