/*
 * Plays one of two assigned timelines, each preceded by a scene-change sound: OpenScene runs on
 * Start, while ChangeScene waits for an outside call such as TitleManager.StartGame.
 */
using UnityEngine;
using UnityEngine.Playables;

public class TimelineController : Singleton<TimelineController>
{
    [SerializeField] private PlayableDirector changerPD;
    [SerializeField] private PlayableDirector openerPD;

    private void Start()
    {
        OpenScene();
    }

    public void ChangeScene()
    {
        // The sound comes before the null check, so it still plays when the director is
        // unassigned.
        Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.SceneChange);

        if (changerPD != null)
        {
            changerPD.Play();
            Debug.Log("Timeline is playing.");
        }
        else
        {
            Debug.LogError("PlayableDirector is not assigned!");
        }
    }

    public void OpenScene()
    {
        Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.SceneChange);

        if (openerPD != null)
        {
            openerPD.Play();
            Debug.Log("Timeline is playing.");
        }
        else
        {
            Debug.LogError("PlayableDirector is not assigned!");
        }
    }
}
