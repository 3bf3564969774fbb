/*
 * Moves a body sideways for the controller it belongs to. MoveSet stores a direction, UpdateMove
 * turns it into the Rigidbody2D's x velocity, and FixedUpdateMove sets isGround from a small
 * circle 0.5 below the centre. Vertical velocity is left to physics. The facing changes only on a
 * non-zero x, so stopping keeps the last direction that GetViewDir returns.
 */
using UnityEngine;

public class ObjectMove<T> : RelatedController<T> where T : ObjectController
{
    public float moveSpeed = 3;
    public LayerMask groundLayerMask;
    public Vector3 groundCheckOffset = new Vector3(0, -0.5f, 0);
    public float groundCheckRadius = 0.02f;

    protected Rigidbody2D rb2d;
    protected Vector3 currentDir = Vector3.zero;
    protected bool isGround = false;
    private Vector3 viewDir = Vector3.right;

    protected override void Awake()
    {
        base.Awake();
        rb2d = GetComponent<Rigidbody2D>();
    }

    public void MoveSet(Vector3 dir)
    {
        currentDir = dir;
    }

    public void UpdateMove()
    {
        UpdateTransform();
    }

    public void FixedUpdateMove()
    {
        isGround = Physics2D.OverlapCircleAll(transform.position + groundCheckOffset, groundCheckRadius, groundLayerMask).Length > 0;
    }

    protected virtual void UpdateTransform()
    {
        rb2d.linearVelocityX = currentDir.x * moveSpeed;

        if (currentDir.x != 0)
            viewDir = Vector3.right * Mathf.Sign(currentDir.x);
    }

    public Vector3 GetViewDir()
    {
        return viewDir;
    }
}
