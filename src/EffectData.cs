/*
 * Editor-creatable asset describing one effect: display text and icon, plus an effect kind and the
 * strength it applies.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "EffectData", menuName = "Game/Effect", order = 1)]
public class EffectData : ScriptableObject
{
    public int effectNumber;

    public string description;
    public Sprite icon;

    public enum EffectType
    {
        // 이펙트
        AttackSpeedUp,
        MoveSpeedUp,
        Shield
    }

    public EffectType effectType;
    public float effectValue;
}
