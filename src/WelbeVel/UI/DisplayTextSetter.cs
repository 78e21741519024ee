/*
 * Writes the given text into the Text component it requires on the same object; GameScene uses one
 * as the pallet counter's HUD prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.UI
{
    [RequireComponent(typeof(Text))]
    public class DisplayTextSetter : MonoBehaviour, IDisplayTextSetter
    {
        public void SetDisplay(string text)
        {
            GetComponent<Text>().text = text;
        }
    }
}
