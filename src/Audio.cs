using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's sound player, kept across scenes. audioclips holds the game's clips by index.
/// </summary>
public class Audio : MonoBehaviour
{
    public static Audio _instance;
    public AudioSource audiosource;
    public List<AudioClip> audioclips = new List<AudioClip>();

    void Awake()
    {
        // Only the first instance becomes _instance and is kept across scenes; later copies stay
        // idle in their scene.
        if (_instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            _instance = this;
        }
    }

    public void PlayAudio(int i)
    {
        audiosource.clip = audioclips[i];
        audiosource.Play();
    }

    public void stop()
    {
        audiosource.Stop();
    }

    public void looptrue()
    {
        audiosource.loop = true;
    }

    public void loopfalse()
    {
        audiosource.loop = false;
    }
}
