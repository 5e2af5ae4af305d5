using System.Collections.Generic;

namespace renvalio.prirator.sdk.viewer
{
    /// <summary>
    /// A list of T that also carries the type tag of its items (see Collections), so that
    /// SerializeUtil can write it and create it again.
    /// </summary>
    public class AList<T> : IList
    {
        private string genericType;
        private List<T> items;

        public AList(string genericType)
        {
            this.genericType = genericType;
            items = new List<T>();
        }

        public string getGenericType()
        {
            return genericType;
        }

        public int size()
        {
            return items.Count;
        }

        public T get(int index)
        {
            return items[index];
        }

        public void add(T element)
        {
            items.Add(element);
        }

        public object getObject(int index)
        {
            return items[index];
        }

        /// <summary>
        /// The cast throws when the element is not a T.
        /// </summary>
        public void addObject(object element)
        {
            items.Add((T) element);
        }

        public void clear()
        {
            items.Clear();
        }
    }
}
