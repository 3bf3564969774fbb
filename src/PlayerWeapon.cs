/*
 * Player weapon that holds the current projectile prefab and the melee hitbox. ShootProjectile
 * spawns an unrotated copy of the prefab at the given position, sets its direction and then binds
 * it to the shooter. ChangeProjectile must have run first so there is a prefab to copy.
 */
using UnityEngine;

public class PlayerWeapon : MonoBehaviour
{
    private Projectile projectile;
    public MeleeAttack meleeAttack;

    public void ChangeProjectile(Projectile projectile)
    {
        this.projectile = projectile;
    }
    public void ShootProjectile(ObjectController objectController, Vector3 createPosition, Vector3 dir)
    {
        Projectile instance = Instantiate(projectile, createPosition, Quaternion.identity);
        instance.ProjectileMoveSet(dir);
        instance.ProjectileInit(objectController);
    }

    public void MeleeAttackSet(ObjectController objectController)
    {
        meleeAttack.MeleeAttackInit(objectController);
    }

    public void MeleeAttackUpdate()
    {
        meleeAttack.MeleeAttackUpdate();
    }
}
