/*
 * Instance returns the first T that FindObjectOfType finds, or else a new object named after T
 * that carries a new T.
 */
using UnityEngine;

namespace WelbeVel.Common
{
    public static class Singleton<T> where T : Component, new()
    {
        public static T Instance
        {
            get { return Object.FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>(); }
        }
    }
}
