/*
 * Destroys its own game object when a collider whose tag exactly equals tagMask enters its
 * trigger.
 */
using UnityEngine;

namespace Gamekit3D
{
    public class DestroyOnTrigger : MonoBehaviour
    {
        public string tagMask;

        void OnTriggerEnter(Collider col)
        {
            if (col.tag == tagMask)
            {
                Destroy(gameObject);
            }
        }
    }
}
