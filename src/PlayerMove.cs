/*
 * Makes the grounded player bounce before running the base movement: a full jump while jump input
 * is set, otherwise a small idle hop.
 */
using UnityEngine;

public class PlayerMove : ObjectMove<PlayerController>
{
    public float jumpPower = 5f;
    public float idleJumpPower = 2f;
    private bool isJump = false;
    private bool isIdleJump = false;

    protected override void UpdateTransform()
    {
        if (isGround)
        {
            if (isJump)
            {
                Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.HeroJump);
                rb2d.linearVelocityY = jumpPower;
            }
            else if (!isIdleJump)
            {
                // The flag alternates on grounded frames, so the idle hop is applied only every
                // other grounded frame.
                rb2d.linearVelocityY = idleJumpPower;
                isIdleJump = true;
            }
            else
            {
                isIdleJump = false;
            }
        }

        base.UpdateTransform();
    }

    public void JumpSet(bool active)
    {
        isJump = active;
    }
}
