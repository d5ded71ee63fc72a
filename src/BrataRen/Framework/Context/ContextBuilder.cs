using System.Collections.Generic;

namespace BrataRen.Framework.Context
{
    /// <summary>
    /// Fluent writer of named contexts (key-value settings that services read when they wake).
    /// Contexts are shared by every builder; putting a key again overwrites it.
    /// </summary>
    public class ContextBuilder
    {
        private static readonly Dictionary<string, Dictionary<string, object>> contexts = new Dictionary<string, Dictionary<string, object>>();

        private Dictionary<string, object> current;

        public static ContextBuilder Create()
        {
            return new ContextBuilder();
        }

        public ContextBuilder BeginContext(string i_name)
        {
            if (!contexts.TryGetValue(i_name, out current))
            {
                current = new Dictionary<string, object>();
                contexts.Add(i_name, current);
            }
            return this;
        }

        public ContextBuilder PutData(string i_key, object i_value)
        {
            current[i_key] = i_value;
            return this;
        }

        public ContextBuilder EndContext()
        {
            current = null;
            return this;
        }

        /// <summary>
        /// The value under the key in the named context, or i_default when either is missing or
        /// the value is not a T.
        /// </summary>
        public static T GetData<T>(string i_contextName, string i_key, T i_default = default)
        {
            if (contexts.TryGetValue(i_contextName, out Dictionary<string, object> context) &&
                context.TryGetValue(i_key, out object value) && value is T typed)
            {
                return typed;
            }
            return i_default;
        }
    }
}
