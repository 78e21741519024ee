// Stand-in for Unity's built-in components and assets (not rebuilt here): nothing is drawn or heard;
// each keeps what the scripts set.
namespace UnityEngine {
    public class Camera : Behaviour {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Collider : Component { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object {
        public string text;
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class LineRenderer : Component {
        private readonly Vector3[] _positions = new Vector3[2];
        public bool enabled = true;
        public void SetPosition(int index, Vector3 position) => _positions[index] = position;
        public Vector3 GetPosition(int index) => _positions[index];
    }
}
