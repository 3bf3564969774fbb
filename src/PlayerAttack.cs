/*
 * Player attack component. In Start it loads the default projectile into the weapon and hands the
 * controller to the melee hitbox. Each frame it advances the shot cooldown and runs the melee
 * check. Shoot fires only once the cooldown has elapsed, spawning the current projectile one
 * attackDistance ahead and sending it away from the player.
 */
using UnityEngine;
public class PlayerAttack : RelatedPlayerController
{
    public Projectile defaultProjectile;
    public PlayerWeapon weapon;

    public float attackDistance = 1;
    public float shootDelayTime = 0.5f;
    private float shootDelayTimer = 0;
    /// <summary>
    /// The timer stops counting once it reaches shootDelayTime, and Shoot resets it to 0. With 0.5,
    /// shots come at most every half second.
    /// </summary>
    private bool isCanShoot { get => shootDelayTimer >= shootDelayTime; }

    private void Start()
    {
        ChangeOriginProjectile();
        weapon.MeleeAttackSet(c);

    }

    public void UpdateAttack()
    {
        if(!isCanShoot)
            shootDelayTimer += Time.deltaTime;

        MeleeAttackUpdate();
    }

    public void ChangeProjectile(Projectile projectile)
    {
        weapon.ChangeProjectile(projectile);
    }

    public void ChangeOriginProjectile()
    {
        weapon.ChangeProjectile(defaultProjectile);
    }

    public bool Shoot()
    {
        if (isCanShoot)
        {
            Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.HeroAttack);
            Vector3 createPosition = GetAttackPos();
            weapon.ShootProjectile(c, createPosition, (createPosition - transform.position).normalized);
            shootDelayTimer = 0;
            return true;
        }
        return false;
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
