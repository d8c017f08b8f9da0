using System;
using System.IO;
using System.IO.IsolatedStorage;
using Carpa.Collections;
using Galbenia.Web.Ajax;

namespace Galbenia.Common
{
    /// <summary>
    /// The settings the client keeps for its user between runs.
    /// </summary>
    public static class ConfigManager
    {
        static UserConfigStore userConfig;

        /// <summary>
        /// The user's settings, read from the user's isolated storage on first use.
        /// </summary>
        public static UserConfigStore UserConfig
        {
            get { return userConfig ?? (userConfig = UserConfigStore.Load()); }
        }
    }

    /// <summary>
    /// Named values that Save writes to the user's isolated storage (a file of their JSON).
    /// </summary>
    public sealed class UserConfigStore
    {
        const string FileName = "UserConfig.json";
        readonly IHashObject values;

        UserConfigStore(IHashObject values)
        {
            this.values = values;
        }

        /// <summary>
        /// The value under key; null when none was set.
        /// </summary>
        public object this[string key]
        {
            get { return values.ContainsKey(key) ? values[key] : null; }
            set { values[key] = value; }
        }

        public void Save()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(FileName, FileMode.Create, store)))
            {
                writer.Write(JavaScriptSerializer.CreateInstance().Serialize(values));
            }
        }

        internal static UserConfigStore Load()
        {
            IHashObject values = new HashObject();
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (store.FileExists(FileName))
                {
                    using (StreamReader reader = new StreamReader(new IsolatedStorageFileStream(FileName, FileMode.Open, store)))
                    {
                        IHashObject saved = JavaScriptSerializer.CreateInstance().Deserialize<HashObject>(reader.ReadToEnd());
                        if (saved != null)
                        {
                            foreach (string key in saved.Keys) values[key] = saved[key];
                        }
                    }
                }
            }
            return new UserConfigStore(values);
        }
    }
}
