/*
 * Keeps one combined delegate per event type in a static dictionary that the whole program shares.
 * AddListener and RemoveListener rebuild that delegate, and Raise invokes it.
 */
using System;
using System.Collections.Generic;
using WelbeVel.Events.Api;

namespace WelbeVel.Events.Impl
{
    // Hands each raised event to the listeners of its type.
    public static class EventDispatcher
    {
        /// <summary>
        /// The dictionary is keyed by the type argument T, so an event raised as a subclass reaches
        /// only the listeners of that exact type.
        /// </summary>
        private static readonly Dictionary<Type, Delegate> _listeners = new Dictionary<Type, Delegate>();

        public static void AddListener<T>(Action<T> listener) where T : GameEvent
        {
            _listeners[typeof(T)] = Delegate.Combine(_listeners.GetValueOrDefault(typeof(T)), listener);
        }

        public static void RemoveListener<T>(Action<T> listener) where T : GameEvent
        {
            // Removing the last listener leaves a null entry, and Raise then does nothing.
            _listeners[typeof(T)] = Delegate.Remove(_listeners.GetValueOrDefault(typeof(T)), listener);
        }

        public static void Raise<T>(T e) where T : GameEvent
        {
            (_listeners.GetValueOrDefault(typeof(T)) as Action<T>)?.Invoke(e);
        }
    }
}
