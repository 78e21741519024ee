// Stand-in for Unity's UI and event packages (not rebuilt here): nothing is drawn; each component keeps
// what the scripts set, and events call their listeners.
using System;

namespace UnityEngine.UI {
    public class Image : MonoBehaviour {
        public Sprite sprite;
    }

    public class Text : MonoBehaviour {
        public string text;
    }

    public class ScrollRect : MonoBehaviour {
        public float horizontalNormalizedPosition;
    }
}

namespace UnityEngine.Events {
    public class UnityEvent {
        private Action _listeners;
        public void AddListener(Action call) => _listeners += call;
        public void Invoke() => _listeners?.Invoke();
    }

    public class UnityEvent<T0> {
        private Action<T0> _listeners;
        public void AddListener(Action<T0> call) => _listeners += call;
        public void Invoke(T0 arg0) => _listeners?.Invoke(arg0);
    }
}

// Unity's scene management: imported, nothing used.
namespace UnityEngine.SceneManagement { }
