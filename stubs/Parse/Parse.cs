// Stand-in for the Parse SDK. Parse is the game's server and is not rebuilt: objects keep their values
// in memory and no user is signed in.
using System;
using System.Collections.Generic;

namespace Parse
{
    public class ParseObject
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool ContainsKey(string key) { return values.ContainsKey(key); }

        public T Get<T>(string key) { return (T)Convert.ChangeType(values[key], typeof(T)); }
    }

    public class ParseUser : ParseObject
    {
        public static ParseUser CurrentUser { get; private set; }
    }
}
