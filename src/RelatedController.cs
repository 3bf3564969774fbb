using UnityEngine;

/// <summary>
/// 같은 GameObject의 컨트롤러와 연결된 컴포넌트
/// </summary>
public class RelatedController<T> : MonoBehaviour where T : ObjectController
{
    protected T c;

    protected virtual void Awake()
    {
        c = GetComponent<T>();
    }
}
