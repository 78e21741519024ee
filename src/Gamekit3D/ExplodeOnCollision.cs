/*
 * Component whose Start and Update bodies are empty, adding no behaviour.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Gamekit3D
{
    public class ExplodeOnCollision : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }
    }
}
