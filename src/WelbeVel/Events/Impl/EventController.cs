/*
 * A base for components that listen for game events. The helpers hand delegates on to the static
 * EventDispatcher, which keeps a listener until the same delegate is removed. Awake and OnEnable
 * are empty virtual hooks.
 */
using System;
using UnityEngine;
using WelbeVel.Events.Api;

namespace WelbeVel.Events.Impl
{
    public class EventController : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected void AddListener<T>(Action<T> listener) where T : GameEvent
        {
            EventDispatcher.AddListener(listener);
        }

        protected void RemoveListener<T>(Action<T> listener) where T : GameEvent
        {
            EventDispatcher.RemoveListener(listener);
        }
    }
}
