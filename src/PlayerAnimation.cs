/*
 * Plays the player's attack animation by firing the Animator's Attack trigger.
 */
using UnityEngine;

public class PlayerAnimation : RelatedPlayerController
{
    public Animator animator;

    public void PlayAttackAnimation()
    {
        animator.SetTrigger("Attack");
    }

}
