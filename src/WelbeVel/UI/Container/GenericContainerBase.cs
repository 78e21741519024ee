/*
 * Holds a list of items and a current index. SetCurrentIndex stores the new index and then calls
 * ChangeIndex, which does nothing here and is left for subclasses to override.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.UI.Container
{
    public class GenericContainerBase<T> : MonoBehaviour
    {
        protected List<T> _collection = new List<T>();
        protected int _index;

        public void Add(T item)
        {
            _collection.Add(item);
        }

        public void SetCurrentIndex(int index)
        {
            _index = index;
            ChangeIndex();
        }

        protected virtual void ChangeIndex()
        {
        }
    }
}
