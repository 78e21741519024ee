/*
 * Holds only whether the button takes input; it is true until a script clears it.
 */
using UnityEngine;

namespace WelbeVel.UI
{
    public class UIButton : MonoBehaviour
    {
        public bool Interactable = true;
    }
}
