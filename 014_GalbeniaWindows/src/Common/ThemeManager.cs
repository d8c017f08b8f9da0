using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The client's themes (skins): each a resource dictionary (.xaml) in an assembly, registered
    /// by name at start; the one applied replaces the one before in the application's resources.
    /// </summary>
    public static class ThemeManager
    {
        static readonly Dictionary<string, Uri> themes = new Dictionary<string, Uri>(StringComparer.OrdinalIgnoreCase);
        static ResourceDictionary current;

        public static void RegisterTheme(string name, Assembly assembly, string path)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            themes[name] = new Uri(string.Format("/{0};component/{1}", assembly.GetName().Name, path.TrimStart('/')), UriKind.Relative);
        }

        public static bool IsRegistered(string name)
        {
            return !string.IsNullOrEmpty(name) && themes.ContainsKey(name);
        }

        /// <summary>
        /// Loads the registered theme and puts it in the application's resources in place of the
        /// theme applied before.
        /// </summary>
        public static void ApplyTheme(string name)
        {
            Uri source;
            if (string.IsNullOrEmpty(name) || !themes.TryGetValue(name, out source)) throw new ArgumentException(string.Format("主题“{0}”没有注册", name), "name");
            ResourceDictionary theme = new ResourceDictionary { Source = source };
            var dictionaries = System.Windows.Application.Current.Resources.MergedDictionaries;
            if (current != null) dictionaries.Remove(current);
            dictionaries.Add(theme);
            current = theme;
            Galbenia.Windows.Controls.Theme.Current = new Galbenia.Windows.Controls.Theme(theme);
        }
    }
}
