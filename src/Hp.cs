using UnityEngine;

/// <summary>
/// HP血量数据 
/// </summary>
public class Hp : MonoBehaviour
{
    [Tooltip("最大血量")]
    public float maxHp = 3;
    private float currentHp;

    public bool GetHpAllUsed()
    {

        return currentHp <= 0;
    }

    public void OnEnable()
    {
        ResetHp();
    }


    /// <summary>
    /// 重置血量
    /// </summary>
    public void ResetHp()
    {
        currentHp = maxHp;
    }

    /// <summary>
    /// 增加血量
    /// </summary>
    /// <param name="amount"></param>
    public void AddHp(float amount)
    {
        currentHp += amount;
    }

    /// <summary>
    /// 减少血量
    /// </summary>
    /// <param name="amount"></param>
    public void RemoveHP(float amount)
    {
        currentHp -= amount;
        if (currentHp<=0)
        {
            currentHp = 0;
        }
    }


}
