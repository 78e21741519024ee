using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TestAd : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Test()
    {
        // The ads service is initialized with the game ID before Show is called.
        Advertisement.Initialize("YOUR_GAME_ID");
        Advertisement.Show();
    }

    void Update()
    {
        
    }
}
