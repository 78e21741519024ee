/*
 * Plays music on the AudioSource that its object is required to have. Each PlayMusic call replaces
 * the clip and volume, turns looping on and starts playback.
 */
using UnityEngine;

namespace WelbeVel.Audio
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioManager : MonoBehaviour
    {
        public void PlayMusic(AudioClip clip, float volume)
        {
            AudioSource source = GetComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.loop = true;
            source.Play();
        }
    }
}
