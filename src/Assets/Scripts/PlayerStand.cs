/*
 * Base for a player's stand. Each SetTrigger method stores the facing passed in and fires the
 * matching Animator trigger, so subclass animation handlers can read IsFacingRight when they spawn
 * or shoot. The Animator and Shoot are taken from this same GameObject in Awake.
 */
using UnityEngine;

public class PlayerStand : MonoBehaviour
{
    public PlayerControl playerControl;

    /// <summary>
    /// Keeps the facing from the latest trigger call, not the player's live facing.
    /// </summary>
    protected bool IsFacingRight;
    protected Animator animator;
    protected Shoot shoot;

    public void Awake()
    {
        animator = GetComponent<Animator>();
        shoot = GetComponent<Shoot>();
    }

    public void SetTriggerAttack(bool isFacingRight)
    {
        IsFacingRight = isFacingRight;
        animator.SetTrigger("Attack");
    }

    public void SetTriggerMoveAttack(bool isFacingRight)
    {
        IsFacingRight = isFacingRight;
        animator.SetTrigger("MoveAttack");
    }

    public void SetTriggerJumpAttack(bool isFacingRight)
    {
        IsFacingRight = isFacingRight;
        animator.SetTrigger("JumpAttack");
    }

    public void SetTriggerJumpJump(bool isFacingRight)
    {
        IsFacingRight = isFacingRight;
        animator.SetTrigger("JumpJump");
    }

    public void SetTriggerSpell(bool isFacingRight)
    {
        IsFacingRight = isFacingRight;
        animator.SetTrigger("Spell");
    }
}
