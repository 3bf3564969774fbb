/// <summary>
/// Two kinds of hit: melee attacks and projectiles.
/// </summary>
public enum HitType
{
    MeleeAttack,
    Projectile
}
