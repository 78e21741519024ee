/*
 * Plays the assigned clip as music through the shared AudioManager when the object starts, and can
 * tilt the object about its local x axis.
 */
using UnityEngine;
using WelbeVel.Audio;
using WelbeVel.Common;

public class MusicSetter : MonoBehaviour
{
    public AudioClip clip;
    public float speed;

	void Start () 
    {
	    if (clip != null)
        {
            Singleton<AudioManager>.Instance.PlayMusic(clip, 1f);
        }
	}
	
    void Subir()
    {
        var rotation = transform.localRotation.eulerAngles;
        // Adds speed degrees per second scaled by frame time; for example, speed 30 with a
        // 0.02-second frame adds 0.6 degrees.
        rotation.x += Time.deltaTime * speed;
        transform.localRotation = Quaternion.Euler(rotation );
    }

}
