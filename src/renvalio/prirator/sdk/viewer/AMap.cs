using System.Collections.Generic;
using com.nordenia.lib.lang;

namespace renvalio.prirator.sdk.viewer
{
    /// <summary>
    /// A map from names to values of T that carries the type tag of its values (see Collections).
    /// listKeys gives the names in the order in which they were first set. The typed getters
    /// read the boxed Integer, Double and Boolean values that the setters store, and give the
    /// default for a missing key or a null value.
    /// </summary>
    public class AMap<T> : IMap
    {
        private string genericType;
        private List<string> keys;
        private Dictionary<string, T> values;

        public AMap(string genericType)
        {
            this.genericType = genericType;
            keys = new List<string>();
            values = new Dictionary<string, T>();
        }

        public string getGenericType()
        {
            return genericType;
        }

        public AList<string> listKeys()
        {
            AList<string> result = new AList<string>(Collections.TYPE_STRING);
            foreach (string key in keys)
                result.add(key);
            return result;
        }

        /// <summary>
        /// default(T) for a missing key.
        /// </summary>
        public T get(string key)
        {
            return get2(key, default(T));
        }

        public T get2(string key, T defaultValue)
        {
            T value;
            if (values.TryGetValue(key, out value) && value != null)
                return value;
            return defaultValue;
        }

        public void set(string key, T value)
        {
            if (!values.ContainsKey(key))
                keys.Add(key);
            values[key] = value;
        }

        public object getObject2(string key, object defaultValue)
        {
            object value = get(key);
            return value != null ? value : defaultValue;
        }

        /// <summary>
        /// The cast throws when the value is not a T.
        /// </summary>
        public void setObject(string key, object value)
        {
            set(key, (T) value);
        }

        public string getString2(string key, string defaultValue)
        {
            return (string) getObject2(key, defaultValue);
        }

        public void setString(string key, string value)
        {
            setObject(key, value);
        }

        public int getInt2(string key, int defaultValue)
        {
            object value = get(key);
            return value != null ? ((Integer) value).intValue() : defaultValue;
        }

        public void setInt(string key, int value)
        {
            setObject(key, new Integer(value));
        }

        public double getFloat2(string key, double defaultValue)
        {
            object value = get(key);
            return value != null ? (Double) value : defaultValue;
        }

        public void setFloat(string key, double value)
        {
            setObject(key, new Double(value));
        }

        public bool getBoolean2(string key, bool defaultValue)
        {
            object value = get(key);
            return value != null ? ((Boolean) value).booleanValue() : defaultValue;
        }

        public void setBoolean(string key, bool value)
        {
            setObject(key, Boolean.valueOf(value));
        }

        public void remove(string key)
        {
            keys.Remove(key);
            values.Remove(key);
        }

        public void clear()
        {
            keys.Clear();
            values.Clear();
        }
    }
}
