using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Galbenia.Windows.Controls.Primitives
{
    /// <summary>
    /// A turning ring that shows work in progress between Start and Stop.
    /// </summary>
    public class LoadingSpin : ContentControl
    {
        readonly RotateTransform rotation = new RotateTransform { CenterX = 8, CenterY = 8 };
        readonly DoubleAnimation turn = new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(1))) { RepeatBehavior = RepeatBehavior.Forever };

        public LoadingSpin()
        {
            Content = new Ellipse
            {
                Width = 16,
                Height = 16,
                Stroke = Brushes.SteelBlue,
                StrokeThickness = 3,
                StrokeDashArray = new DoubleCollection { 4, 2 },
                RenderTransform = rotation,
            };
            Visibility = Visibility.Collapsed;
        }

        public void Start()
        {
            Visibility = Visibility.Visible;
            rotation.BeginAnimation(RotateTransform.AngleProperty, turn);
        }

        public void Stop()
        {
            rotation.BeginAnimation(RotateTransform.AngleProperty, null);
            Visibility = Visibility.Collapsed;
        }
    }
}
