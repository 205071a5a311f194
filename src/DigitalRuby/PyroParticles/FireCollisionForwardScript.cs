using UnityEngine;
namespace DigitalRuby.PyroParticles{
    public class FireCollisionForwardScript : MonoBehaviour
    {
        public ICollisionHandler CollisionHandler; // Forwards to collision handler

        public void OnCollisionEnter(Collision col)
        {
            // CollisionHandler must be assigned before the first collision or this throws
            // NullReferenceException.
            CollisionHandler.HandleCollision(gameObject, col); // Forward collision event
        }
    }
}
