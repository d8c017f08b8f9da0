using System.Windows.Media;

namespace Galbenia.Windows.Common
{
    public static class ColorUtils
    {
        /// <summary>
        /// A brush of a named colour ("red") or a "#RRGGBB" / "#AARRGGBB" value.
        /// </summary>
        public static SolidColorBrush CreateSolidColorBrush(string color)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        }
    }
}
