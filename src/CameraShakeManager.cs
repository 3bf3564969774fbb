/*
 * Scene-wide camera shake. Start caches the Cinemachine impulse source on this GameObject. Each
 * ShakeCamera call then sets the impulse duration and fires an impulse scaled by power.
 */
using Unity.Cinemachine;
using UnityEngine;

public class CameraShakeManager : Singleton<CameraShakeManager>
{
    private CinemachineImpulseSource impulseSource;
    public Vector3 shakeVelocity = new Vector3(1, 1, 0);

    private void Start()
    {
        impulseSource = gameObject.GetComponent<CinemachineImpulseSource>();
    }
    
    public void ShakeCamera(float duration, float power)
    {
        impulseSource.ImpulseDefinition.ImpulseDuration = duration;
        impulseSource.GenerateImpulseAt(transform.position, shakeVelocity * power);
    }
}
