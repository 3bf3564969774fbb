/*
 * Enemy movement built on ObjectMove. Normally it points currentDir straight at the target before
 * the base update. While bubbled it zeroes vertical velocity and eases toward a point
 * bubbledOffset above where the bubble started.
 */
using UnityEngine;

public class EnemyMove : ObjectMove<EnemyController>
{
    public float bubbledMoveTime = 0.5f;
    public Vector3 bubbledOffset = Vector3.up;
    private bool isBubbledMove = false;
    private float bubbledMoveTimer = 0;
    private Vector3 bubbledPos = Vector3.up;
    protected override void UpdateTransform()
    {
        if (isBubbledMove)
        {
            UpdateBubbleMove();
            return;
        }

        GameObject target = c.GetTarget();
        if (target != null)
        {
            currentDir = (target.transform.position - transform.position).normalized;
        }
        base.UpdateTransform();
    }

    private void UpdateBubbleMove()
    {
        rb2d.linearVelocityY = 0;

        if (bubbledMoveTime > bubbledMoveTimer)
            bubbledMoveTimer += Time.deltaTime;

        bubbledMoveTimer = Mathf.Min(bubbledMoveTimer, bubbledMoveTime);

        // The lerp factor grows from 0 to 1 over bubbledMoveTime, clamped at 1. For example, 0.25
        // s into 0.5 s it covers half the remaining distance; at 1 it sits on bubbledPos.
        transform.position = Vector3.Lerp(transform.position, bubbledPos, bubbledMoveTimer / bubbledMoveTime);

    }

    public void SetBubbled()
    {
        isBubbledMove = true;
        bubbledMoveTimer = 0;
        bubbledPos = transform.position + bubbledOffset;
    }

    public void ResetBubble()
    {
        isBubbledMove = false;
    }
}
