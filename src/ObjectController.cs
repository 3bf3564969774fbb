/*
 * Base component for game objects. It forwards Unity's Update and FixedUpdate to overridable
 * hooks, tracks a bubbled flag that BubbleSet and BubbleAlive toggle, and raises OnDie with itself
 * when Death runs.
 */
using System;
using UnityEngine;

public class ObjectController : MonoBehaviour, IBitHit
{
    public Hp hp;

    /// <summary>
    /// Starts false; within this class only BubbleSet and BubbleAlive change it.
    /// </summary>
    protected bool isBubbled;

    public Action<ObjectController> OnDie;

    void Update()
    {
        UpdateController();
    }

    void FixedUpdate()
    {
        FixedUpdateController();
    }

    /// <summary>
    /// 控制器的逻辑处理 
    /// </summary>
    protected virtual void UpdateController()
    {

    }

    protected virtual void FixedUpdateController()
    {

    }

    /// <summary>
    /// 获取视角方向
    /// </summary>
    /// <returns></returns>
    public virtual Vector3 GetViewDir()
    {
        return Vector3.zero;
    }

    public virtual void SendHitSuccess(HitObject hitObject)
    {
        //发射出去将碰撞成功了
    }


    public virtual void BeHit(HitObject hitObject)
    {
        //被击中了

    }

    public virtual void BubbleSet()
    {
        isBubbled = true;
    }

    public virtual void BubbleAlive()
    {
        isBubbled = false;
    }

    public bool GetIsBubbled()
    {
        return isBubbled;
    }

    public virtual void Death()
    {
        // With no subscribers the null-conditional call skips the invoke, so Death has no other
        // effect here.
        OnDie?.Invoke(this);
    }
}
