/*
 * Start stores this instance in a static. PlaySounds then plays every clip whose name matches
 * through its AudioSource, so Start must have run before PlaySounds is called.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    [SerializeField]
    private AudioClip[] clips_;

    private static Sounds sounds_;
    private AudioSource audio_source_;

    // Start is called before the first frame update
    void Start()
    {
        sounds_ = this;
        audio_source_ = GetComponent<AudioSource>();
    }

    public static void PlaySounds(string clip_name)
    {
        foreach (AudioClip clip in sounds_.clips_)
        {
            if (clip.name == clip_name)
            {
                sounds_.audio_source_.PlayOneShot(clip);
            }
        }
    }
}
