/*
 * Static helpers: a layer-mask bit test, and a recursive walk up the parents to check whether one
 * transform sits anywhere below another.
 */
using UnityEngine;

public class Logic : MonoBehaviour
{
    public static bool IsLayerInLayerMask(GameObject gameObject, LayerMask layerMask)
    {
        // For example, an object on layer 3 tests bit value 8 of the mask.
        return ((layerMask.value & (1 << gameObject.layer)) != 0);
    }

    public static bool CheckChildParent(Transform child, Transform findParent)
    {
        if (child.parent == null)
            return false;

        if (child.parent == findParent)
            return true;

        return CheckChildParent(child.parent, findParent);
    }
}
