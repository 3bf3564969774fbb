/*
 * Enemy controller that runs movement and melee each frame and runs physics movement in the fixed
 * step. Only projectile hits on an unbubbled enemy count: they report success to the sender, play
 * hit feedback and subtract every HitDamage on the hit. When HP is used up, each HitSendObject
 * prefab is spawned as a child, any Bubble on it is bound to this enemy, and the enemy enters the
 * bubbled state. BubbleAlive restores movement, animation and full HP.
 */
using UnityEngine;

public class EnemyController : ObjectController
{
    public EnemyMove move;
    public EnemyAnimation ani;
    public EnemyAttack attack;
    private GameObject target;


    protected override void UpdateController()
    {
        move.UpdateMove();
        attack.UpdateAttack();
    }

    protected override void FixedUpdateController()
    {
        move.FixedUpdateMove();
    }

    public override Vector3 GetViewDir() => move.GetViewDir();

    public void SetTarget(GameObject target)
    {
        this.target = target;
    }

    public GameObject GetTarget()
    {
        return target;
    }

    public override void BeHit(HitObject hitObject)
    {
        base.BeHit(hitObject);
        Damage(hitObject);
    }

    private void Damage(HitObject hitObject)
    {
        if (hitObject.hitType != HitType.Projectile)
            return;

        if (isBubbled)
            return;

        hitObject?.GetObjectController()?.SendHitSuccess(hitObject);

        ani.PlayHitAnimation();
        Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.EnemyHitted);
        foreach (var action in hitObject.GetHitAction<HitDamage>())
        {
            hp.RemoveHP(action.damage);
        }

        if(hp.GetHpAllUsed())
        {
            foreach (var action in hitObject.GetHitAction<HitSendObject>())
            {
                GameObject send = Instantiate(action.send, transform);
                if (send.TryGetComponent<Bubble>(out Bubble bubble))
                    bubble.SetBubbledController(this);
            }
            BubbleSet();
        }
    }

    public override void BubbleSet()
    {
        base.BubbleSet();
        move.SetBubbled();
        ani.SetFranticallyAnimation(true);
    }

    public override void BubbleAlive()
    {
        base.BubbleAlive();
        move.ResetBubble();
        ani.SetFranticallyAnimation(false);
        hp.ResetHp();

    }

    public override void Death()
    {
        // Cancels a pending BubbleAlive invoke, if one was scheduled, so recovery cannot run after
        // death.
        CancelInvoke("BubbleAlive");
        Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.EnemyBoom);
        base.Death();
        Destroy(gameObject);

    }

}
