/*
 * Thunder skill pickup that, when accepted, schedules its own destruction and passes its
 * projectile to the visitor.
 */
using UnityEngine;

public class Visit_ThunderSkillItem : Visit, IVisit
{
    public Projectile projectile;

    public void Accept(IVisitor visitor)
    {
        Destroy(gameObject);
        visitor.Visit(this);
    }
}
