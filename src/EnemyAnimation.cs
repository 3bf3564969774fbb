/*
 * Drives the enemy Animator: a one-shot Hit trigger, and a Frantically flag that is kept on while
 * the enemy is bubbled.
 */
using UnityEngine;

public class EnemyAnimation : RelatedEnemyController
{
    public Animator animator;
    public void PlayHitAnimation()
    {
        animator.SetTrigger("Hit");
    }

    public void SetFranticallyAnimation(bool isActive)
    {
        animator.SetBool("Frantically", isActive);
    }
}
