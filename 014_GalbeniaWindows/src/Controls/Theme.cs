using System.Windows;
using System.Windows.Media;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The theme (skin) the client shows: the resource dictionary ThemeManager.ApplyTheme put in
    /// the application's resources.
    /// </summary>
    public sealed class Theme
    {
        readonly ResourceDictionary resources;

        internal Theme(ResourceDictionary resources)
        {
            this.resources = resources;
        }

        /// <summary>
        /// The theme applied last; null before one is.
        /// </summary>
        public static Theme Current { get; internal set; }

        /// <summary>
        /// The brush the theme holds under key; null when it holds none.
        /// </summary>
        public Brush GetBrush(string key)
        {
            return resources.Contains(key) ? resources[key] as Brush : null;
        }
    }
}
