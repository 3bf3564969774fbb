/*
 * Lazy scene singleton. The first Instance access caches an object of type T found in the scene,
 * or creates a GameObject named after T at the origin and adds T to it. Later accesses return the
 * cached instance until it is destroyed.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour // 싱글톤 패턴
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                T tInstance = FindAnyObjectByType<T>();
                if (tInstance == null)
                {
                    GameObject gInstance = new GameObject(typeof(T).Name);
                    gInstance.transform.SetPositionAndRotation(Vector3.zero, Quaternion.identity);
                    instance = gInstance.AddComponent<T>();   
                }
                else
                {
                    instance = tInstance;
                }

            }

            return instance;
        }
    }
}
