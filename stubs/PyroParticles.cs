// Stand-in for the PyroParticles effects asset (DigitalRuby.PyroParticles), which no registry serves:
// the base of a fire effect and its looping sound, written from the scripts that use them.
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, Collision collision);
    }

    /// <summary>An effect that runs for Duration seconds and then stops.</summary>
    public class FireBaseScript : MonoBehaviour
    {
        public AudioSource AudioSource;
        public float StartTime = 1, StopTime = 3, Duration = 2;
        protected bool Stopping;

        protected virtual void Awake() { }
        protected virtual void Start() { }

        protected virtual void Update()
        {
            Duration -= Time.deltaTime;
            if (Duration <= 0 && !Stopping) Stop();
        }

        public virtual void Stop() => Stopping = true;
    }

    /// <summary>Loops a sound, fading it in over startTime and out over stopTime.</summary>
    public class LoopingAudioSource
    {
        public AudioSource AudioSource;
        readonly float startTime, stopTime;
        float change;

        public LoopingAudioSource(MonoBehaviour script, AudioSource audioSource, float startTime, float stopTime)
        {
            AudioSource = audioSource;
            this.startTime = startTime;
            this.stopTime = stopTime;
        }

        public void Play()
        {
            AudioSource.loop = true;
            AudioSource.volume = 0;
            AudioSource.Play();
            change = startTime > 0 ? 1 / startTime : 1;
        }

        public void Stop() => change = stopTime > 0 ? -1 / stopTime : -1;

        public void Update()
        {
            if (!AudioSource.isPlaying) return;
            AudioSource.volume = Mathf.Clamp(AudioSource.volume + change * Time.deltaTime, 0, 1);
            if (change < 0 && AudioSource.volume <= 0) AudioSource.Stop();
        }
    }
}
