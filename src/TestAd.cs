using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TestAd : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Initialization is asynchronous: it starts here, so it has time to finish before Show.
        Advertisement.Initialize("YOUR_GAME_ID");
    }

    public void Test()
    {
        Advertisement.Show();
    }

    void Update()
    {
        
    }
}
