using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CarpaClient
{
    /// <summary>
    /// Brushes of the client's pages.
    /// </summary>
    public static class MediaUtils
    {
        /// <summary>
        /// Paints the control's background with a top-to-bottom gradient from one colour to the
        /// other (colours as "#RRGGBB").
        /// </summary>
        public static void SetLinearGradientBackground(Control control, string fromColor, string toColor)
        {
            LinearGradientBrush brush = new LinearGradientBrush();
            brush.StartPoint = new Point(0.5, 0);
            brush.EndPoint = new Point(0.5, 1);
            brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(fromColor), 0));
            brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(toColor), 1));
            control.Background = brush;
        }
    }
}
