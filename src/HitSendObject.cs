/*
 * Hit effect naming a prefab that is spawned on the target, for example a bubble when an enemy's
 * HP runs out.
 */
using UnityEngine;

public class HitSendObject : HitAction
{
    public GameObject send;
}
