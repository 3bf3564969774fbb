/*
 * Polls legacy Input each frame for the controller: the Horizontal axis as an x-only direction,
 * Space held as jump, and each press of J as one shot attempt.
 */
using UnityEngine;

public class PlayerInput : RelatedPlayerController
{

    public void UpdateInput()
    {
        UpdateMoveInput();
        UpdateJumpInput();
        UpdateAttackInput();
    }

    private void UpdateMoveInput()
    {
        float x = Input.GetAxis("Horizontal");
        Vector3 dir = new Vector3(x, 0, 0);
        c.MoveSet(dir);
    }

    private void UpdateJumpInput()
    {
        c.JumpSet(Input.GetKey(KeyCode.Space));
    }

    private void UpdateAttackInput()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            c.Shoot();
        }

    }


}
