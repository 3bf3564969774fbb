/*
 * Collects the HitAction components on this GameObject once, in Awake, into lists keyed by each
 * component's exact runtime type, so callers can fetch them by type later. It also holds a
 * controller reference that SetSendController stores and GetObjectController returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HitObject : MonoBehaviour
{
    private Dictionary<Type, List<HitAction>> getHitActions = new Dictionary<Type, List<HitAction>>();

    public HitType hitType;

    private ObjectController sendController;

    void Awake()
    {
        HitAction[] hits = GetComponents<HitAction>();

        foreach (var hitAction in hits)
        {
            Type type = hitAction.GetType();
            if (!getHitActions.ContainsKey(type))
            {
                getHitActions.Add(type, new List<HitAction>());
            }

            getHitActions[type].Add(hitAction);
        }
    }

    /// <summary>
    /// 泛型获取HitAction信息
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public List<T> GetHitAction<T>() where T : HitAction
    {
        Type type = typeof(T);
        // Lookup matches the exact type, so asking for a base class returns null unless components
        // of exactly that type exist.
        if (!getHitActions.ContainsKey(type))
        {
            return null;
        }
        else
        {
            // A new list is built on every call, so callers can change it without touching the
            // cached one.
            List<T> list = new List<T>();
            foreach (var item in getHitActions[type])
            {
                list.Add(item as T);
            }

            return list;
        }
    }

    /// <summary>
    /// 设置发出信息的对象
    /// </summary>
    /// <param name="objectController"></param>
    public void SetSendController(ObjectController objectController)
    {
        sendController = objectController;
    }

    /// <summary>
    /// 获取发出信息的对象
    /// </summary>
    /// <returns></returns>
    public ObjectController GetObjectController()
    {
        // Null until SetSendController is called.
        return sendController;
    }
}
