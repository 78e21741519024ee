using UnityEngine;
using UnityEngine.UI;

public class GifAnim : MonoBehaviour
{

    public Sprite[] Frames;
    public int FPS = 10;

    int i;

    // Update is called once per frame
    void Update()
    {
        // The frame follows game time: 2.35 s at 10 FPS gives 23 % Frames.Length.
        i = (int)(Time.time * FPS) % Frames.Length;
        GetComponentInParent<Image>().sprite = Frames[i];
    }
}
