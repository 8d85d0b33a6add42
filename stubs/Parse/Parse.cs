// Stand-in for the Parse SDK. Parse is the game's server and is not rebuilt: users and their objects
// are kept in memory for the run.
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
        static Dictionary<string, ParseUser> users = new Dictionary<string, ParseUser>();

        public static ParseUser CurrentUser { get; private set; }

        /// <summary>Signs the user in, signing them up first when the server does not know them.</summary>
        public static ParseUser LogIn(string username)
        {
            ParseUser user = Query(username);
            if (user == null)
                users[username] = user = new ParseUser();
            CurrentUser = user;
            return user;
        }

        public static void LogOut() { CurrentUser = null; }

        /// <summary>The user with that name, or null.</summary>
        public static ParseUser Query(string username)
        {
            ParseUser user;
            return users.TryGetValue(username, out user) ? user : null;
        }
    }
}
