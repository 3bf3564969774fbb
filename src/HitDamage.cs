/*
 * Hit effect whose damage is subtracted from the target's HP once for each such component on the
 * hit.
 */
using UnityEngine;

public class HitDamage : HitAction
{
    public float damage = 1;
}
