/*
 * Straight-moving projectile that destroys itself destroyTime seconds after it is enabled. Each
 * frame it moves along moveDir at moveSpeed, then checks colliders within radius whose layers are
 * outside layerMask. Skipping itself, its own children and bubbled controllers, each remaining
 * collider receives the HitObject if it can be hit and triggers destruction. Destruction leaves a
 * destroy effect that lives 5 seconds.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public LayerMask layerMask;
    public HitObject hitObject;
    public float radius = 0.5f;
    private Vector3 moveDir = Vector3.zero;
    public float moveSpeed = 10f;
    public float destroyTime = 3f;
    public GameObject projectileDestroyObject;

    private void OnEnable()
    {
        Invoke("ProjectileDestroy", destroyTime);
    }
    private void OnDestroy()
    {
        CancelInvoke("ProjectileDestroy");
    }


    public virtual void ProjectileInit(ObjectController send)
    {
        hitObject.SetSendController(send);
    }

    public virtual void ProjectileMoveSet(Vector3 dir)
    {
        moveDir = dir;
    }

    public void Update()
    {
        transform.position += moveDir * moveSpeed * Time.deltaTime;

        Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, radius, ~layerMask);

        foreach (var col in cols)
        {
            // Its own collider and its child colliders are skipped, so the projectile never counts
            // itself as a hit.
            if (col.transform == transform)
                continue;

            if (Logic.CheckChildParent(col.transform, transform))
                continue;

            ObjectController objectController;
            if (col.TryGetComponent<ObjectController>(out objectController))
            {
                // Bubbled characters are passed through: they are neither hit nor able to end the
                // projectile.
                if (objectController.GetIsBubbled())
                    continue;
            }

            IBitHit bitHit;
            if(col.TryGetComponent<IBitHit>(out bitHit))
            {
                bitHit.BeHit(hitObject);
            }
            ProjectileDestroy();
        }
    }

    private void ProjectileDestroy()
    {
        Destroy(Instantiate(projectileDestroyObject, transform.position, Quaternion.identity), 5);
        Destroy(gameObject);
    }

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }

}
