/*
 * Empty base component for effects carried by a hit, which are looked up by type through
 * HitObject.GetHitAction.
 */
using UnityEngine;

public class HitAction : MonoBehaviour
{

}
