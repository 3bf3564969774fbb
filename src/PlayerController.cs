/*
 * Player controller that, while enabled, reads input and then updates movement and attack each
 * frame, and runs physics movement in the fixed step. Input calls come back here and are routed to
 * move and attack. Successful hits shake the camera according to hit type. Any hit taken plays
 * sounds, loads the title scene and stops further updates. Touching an item runs a visitor double
 * dispatch: the item calls Visit, which for fire or thunder items swaps in their projectile and
 * schedules a return to the default after skillRemoveTime.
 */
using UnityEngine;

public class PlayerController : ObjectController, IVisitor    
{
    public PlayerMove move;
    public PlayerAnimation ani;
    public PlayerInput input;
    public PlayerAttack attack;

    public float sendProjectileShakePower = 0.1f;
    public float sendProjectileShakeDurtaion = 0.05f;
    public float sendMeleeAttackShakePower = 0.25f;
    public float sendMeleeAttackShakeDurtaion = 0.05f;

    /// <summary>
    /// Cleared when the player is hit, so input, movement and attack no longer run.
    /// </summary>
    protected bool isEnabled = true;

    public float skillRemoveTime = 5;

    protected override void UpdateController()
    {
        if (!isEnabled)
            return;
        input.UpdateInput();
        move.UpdateMove();
        attack.UpdateAttack();
    }

    protected override void FixedUpdateController()
    {
        move.FixedUpdateMove();
    }

    public override Vector3 GetViewDir() => move.GetViewDir();

    public void MoveSet(Vector3 dir)
    {
        move.MoveSet(dir);
    }

    public void JumpSet(bool active)
    {
        move.JumpSet(active);
    }

    public void Shoot()
    {
        // The attack animation plays only when the cooldown actually allowed a shot.
        if (attack.Shoot())
            ani.PlayAttackAnimation();
    }

    public override void SendHitSuccess(HitObject hitObject)
    {
        base.SendHitSuccess(hitObject);

        switch (hitObject.hitType)
        {
            case HitType.MeleeAttack:
                Singleton<CameraShakeManager>.Instance.ShakeCamera(sendMeleeAttackShakeDurtaion, sendMeleeAttackShakePower);
                break;
            case HitType.Projectile:
                Singleton<CameraShakeManager>.Instance.ShakeCamera(sendProjectileShakeDurtaion, sendProjectileShakePower);
                break;
            default:
                break;
        }
    }

    public override void BeHit(HitObject hitObject)
    {
        base.BeHit(hitObject);
        Damage(hitObject);
    }
    private void Damage(HitObject hitObject)
    {
        Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.HeroHitted);
        Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.GameOver);
        Singleton<GameManager>.Instance.LoadTitleScene();
        isEnabled = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.TryGetComponent<IVisit>(out IVisit item))
        {
            item.Accept(this);
        }
    }

    public void Visit(Visit visit)
    {
        Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.GetItem);

        if (visit is Visit_FireSkillItem fireSkillItem)
        {
            attack.ChangeProjectile(fireSkillItem.projectile);
            // OriginToProjectile is invoked by its name string, so renaming that method means
            // updating these strings too.
            Invoke("OriginToProjectile", skillRemoveTime);
        }
        else if (visit is Visit_ThunderSkillItem thunderSkillItem)
        {
            attack.ChangeProjectile(thunderSkillItem.projectile);
            Invoke("OriginToProjectile", skillRemoveTime);
        }
    }

    public void OriginToProjectile()
    {
        attack.ChangeOriginProjectile();
    }
}
