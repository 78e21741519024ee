// Stand-in for a Unity scene file and the inspector (not rebuilt here): objects are made as a scene
// load makes them, with their serialized fields set before Awake, and the scene can be unloaded.
using System;
using System.Reflection;

namespace UnityEngine {
    public static class Scene {
        public static T Create<T>(string name, Action<T> inspector = null, Transform parent = null) where T : Component, new() {
            GameObject gameObject = new GameObject(name) { activeSelf = false };
            gameObject.transform.SetParent(parent, false);
            T component = gameObject.AddComponent<T>();
            inspector?.Invoke(component);
            gameObject.SetActive(true);
            return component;
        }

        // Sets a serialized field, private ones included.
        public static void Set(Object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

        public static void Unload() {
            foreach (GameObject gameObject in GameObject.SceneObjects.ToArray()) Object.Destroy(gameObject);
        }
    }
}
