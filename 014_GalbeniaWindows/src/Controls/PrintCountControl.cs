using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The stamp a printed bill shows over its form: how many times it was printed, in a red
    /// frame turned a little, as a stamp is.
    /// </summary>
    public class PrintCountControl : ContentControl
    {
        public PrintCountControl(string text)
        {
            IsHitTestVisible = false;
            RenderTransform = new RotateTransform(-15);
            Content = new Border
            {
                BorderBrush = Brushes.Red,
                BorderThickness = new Thickness(2),
                CornerRadius = new CornerRadius(4),
                Padding = new Thickness(6, 2, 6, 2),
                Child = new TextBlock { Text = text, Foreground = Brushes.Red, FontSize = 16, FontWeight = FontWeights.Bold },
            };
        }
    }
}
