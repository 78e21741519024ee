using System.IO;
using UnityEngine;
using Xunit;

// The scene, the save file and the dispatcher are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with no save file and loads the program's scene anew.
public abstract class SceneTest
{
    protected static readonly string SavePath = Path.Combine(Application.persistentDataPath, "save.json");

    protected SceneTest()
    {
        File.Delete(SavePath);
    }

    protected static GameScene LoadScene()
    {
        Scene.Unload();
        return new GameScene();
    }
}
