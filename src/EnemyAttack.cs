/*
 * Enemy attack component. In Start it hands its controller to the melee weapon, and each frame it
 * forwards the attack update to that weapon. It also gives an attack point one attackDistance
 * ahead along the view direction, which is drawn as a gizmo.
 */
using UnityEngine;

public class EnemyAttack : RelatedEnemyController
{
    public float attackDistance = 1;
    public EnemyWeapon weapon;

    private void Start()
    {
        weapon.MeleeAttackSet(c);
    }

    public void UpdateAttack()
    {
        MeleeAttackUpdate();
    }

    public void MeleeAttackUpdate()
    {
        weapon.MeleeAttackUpdate();
    }

    public Vector3 GetAttackPos()
    {
        return transform.position + (c.GetViewDir() * attackDistance);
    }

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(GetAttackPos(), 0.1f);
    }
}
