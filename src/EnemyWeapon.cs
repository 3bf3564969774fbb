/*
 * Thin wrapper that passes the owning controller and per-frame updates through to its melee
 * attack.
 */
using UnityEngine;

public class EnemyWeapon : MonoBehaviour
{

    public MeleeAttack meleeAttack;

    public void MeleeAttackSet(ObjectController objectController)
    {
        meleeAttack.MeleeAttackInit(objectController);
    }

    public void MeleeAttackUpdate()
    {
        meleeAttack.MeleeAttackUpdate();
    }
}
