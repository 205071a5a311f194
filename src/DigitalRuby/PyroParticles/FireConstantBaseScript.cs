/*
 * Extends FireBaseScript into a fire effect with no fixed end, driving a LoopingAudioSource
 * alongside the base lifecycle: the source is created in Awake, played in Start, advanced each
 * Update and stopped just before the base Stop runs.
 */
using UnityEngine;
namespace DigitalRuby.PyroParticles{
    /// <summary>
    /// Base for a constant fire effect
    /// </summary>
    public class FireConstantBaseScript : FireBaseScript
    {
        [HideInInspector]
        public LoopingAudioSource LoopingAudioSource;
        protected override void Awake()
        {
            base.Awake();
            LoopingAudioSource = new LoopingAudioSource(this, AudioSource, StartTime, StopTime);
            // A billion-second duration keeps the effect going in practice until Stop is called.
            Duration = 1000000000.0f; // Always loop
        }
        protected override void Update()
        {
            base.Update();
            LoopingAudioSource.Update();
        }
        protected override void Start()
        {
            base.Start();
            LoopingAudioSource.Play();
        }
        public override void Stop()
        {
            LoopingAudioSource.Stop();
            base.Stop();
        }
    }

}
