/*
 * Timed bubble that holds a trapped character. Each frame it counts up; after the dissolve start
 * time it flickers its material alpha, and on expiry it tells its controller to recover and
 * destroys itself. A melee hit from another controller on a different layer instead reports the
 * hit to the sender and kills the trapped controller. SetBubbledController must run before expiry
 * or a hit, because both paths use that controller.
 */
using UnityEngine;

public class Bubble : MonoBehaviour, IBitHit
{
    public float bubbleAliveTime = 10;
    public float bubbleDisolveStartTime = 5;
    public float bubbleDisolveSpeed = 1;
    public float bubblePingPongAlpha = 0.35f;
    private ObjectController objectController = null;
    private float bubbleAliveTimer = 0;
    public MeshRenderer meshRenderer;
    public Color startBubbleColor = new Color();

    public void SetBubbledController(ObjectController controller)
    {
        objectController = controller;
    }

    private void OnEnable()
    {
        bubbleAliveTimer = 0;
        startBubbleColor = meshRenderer.material.color;
    }

    private void Update()
    {
        UpdateBubbleDislove();

        bubbleAliveTimer += Time.deltaTime;
        if(bubbleAliveTimer >= bubbleAliveTime)
        {
            Alive();
        }
    }

    private void UpdateBubbleDislove()
    {
        if(bubbleAliveTimer >= bubbleDisolveStartTime)
        {
            Color color = startBubbleColor;
            // Alpha bounces between 0 and bubblePingPongAlpha on global time. With speed 1 and a
            // 0.35 maximum, one rise and fall takes 0.7 seconds.
            color.a = Mathf.PingPong(Time.time * bubbleDisolveSpeed, bubblePingPongAlpha);
            meshRenderer.material.color = color;
        }
    }

    private void Alive()
    {
        objectController.BubbleAlive();
        Destroy(gameObject);
    }

    public void BeHit(HitObject hitObject)
    {
        var sender = hitObject?.GetObjectController();

        // Hits are ignored before a controller is bound, when they come from the trapped
        // controller itself, or when they come from a controller on the same layer.
        if (objectController == null || objectController == sender || objectController.gameObject.layer == sender.gameObject.layer)
            return;

        if (hitObject.hitType != HitType.MeleeAttack)
            return;

        hitObject?.GetObjectController()?.SendHitSuccess(hitObject);
        objectController.Death();
    }
}
