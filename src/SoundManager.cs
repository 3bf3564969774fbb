/*
 * Plays one-shot sound effects on a single AudioSource. The clip is picked by the Sfx member's
 * number, so sfxClips must hold one clip per member in the enum's order.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
    public enum Sfx
    {
        EnemyHitted,
        EnemyBoom,
        StartLevel,
        ButtonTouch,
        HeroAttack,
        HeroHitted,
        GameOver,
        GetItem,
        HeroJump,
        SceneChange
    }

    [Tooltip("Sfx 순서대로")]
    public AudioClip[] sfxClips;
    public AudioSource sfxSource;

    public void PlaySfx(Sfx sfx)
    {
        sfxSource.PlayOneShot(sfxClips[(int)sfx]);
    }
}
