/*
 * Melee hitbox. Once initialised with its owning controller, each update finds every 2D collider
 * within radius whose layer is not in layerMask, because the mask is inverted. It gives the same
 * HitObject to each collider that can take hits. It has no cooldown of its own, so it hits every
 * frame it is updated.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class MeleeAttack : MonoBehaviour
{
    public LayerMask layerMask;
    public HitObject hitObject;
    public float radius;

    public virtual void MeleeAttackInit(ObjectController send)
    {
        hitObject.SetSendController(send);
    }

    public void MeleeAttackUpdate()
    {
        Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, radius, ~layerMask);

        foreach (var col in cols)
        {
            IBitHit bitHit;
            if (col.TryGetComponent<IBitHit>(out bitHit))
            {
                bitHit.BeHit(hitObject);
            }
        }
    }

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }

}
