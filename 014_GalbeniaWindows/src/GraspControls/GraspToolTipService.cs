using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace GraspControls
{
    /// <summary>
    /// The callout tip of the bills' grids: the tip properties are attached to an element, Start
    /// shows the element's tip text at a point over it for TipDuration milliseconds (until
    /// DeInitTips closes it), one tip at a time.
    /// </summary>
    public static class GraspToolTipService
    {
        public static readonly DependencyProperty TipTextProperty = Register("TipText");
        public static readonly DependencyProperty TipTextFontFamilyProperty = Register("TipTextFontFamily");
        public static readonly DependencyProperty TipTextFontSizeProperty = Register("TipTextFontSize");
        public static readonly DependencyProperty TipTextForegroundProperty = Register("TipTextForeground");
        public static readonly DependencyProperty TipTextMarginProperty = Register("TipTextMargin");
        public static readonly DependencyProperty TipCalloutStyleProperty = Register("TipCalloutStyle");
        public static readonly DependencyProperty TipCalloutStrokeProperty = Register("TipCalloutStroke");
        public static readonly DependencyProperty TipCalloutFillProperty = Register("TipCalloutFill");
        public static readonly DependencyProperty TipCalloutArrowHeightProperty = Register("TipCalloutArrowHeight");
        public static readonly DependencyProperty TipMaxWidthProperty = Register("TipMaxWidth");
        public static readonly DependencyProperty TipMinWidthProperty = Register("TipMinWidth");
        public static readonly DependencyProperty TipMaxHeightProperty = Register("TipMaxHeight");
        public static readonly DependencyProperty TipMinHeightProperty = Register("TipMinHeight");
        public static readonly DependencyProperty TipDurationProperty = Register("TipDuration");

        static Popup popup;
        static DispatcherTimer timer;

        static DependencyProperty Register(string name)
        {
            return DependencyProperty.RegisterAttached(name, typeof(object), typeof(GraspToolTipService), new PropertyMetadata(null));
        }

        public static bool PopupIsOpen()
        {
            return popup != null && popup.IsOpen;
        }

        /// <summary>Shows element's tip at point (in element's coordinates).</summary>
        public static void Start(FrameworkElement element, Point point)
        {
            DeInitTips();
            var text = new TextBlock { Text = Convert.ToString(element.GetValue(TipTextProperty)), TextWrapping = TextWrapping.Wrap };
            Set(element, TipTextFontFamilyProperty, v => text.FontFamily = v as FontFamily ?? new FontFamily(v.ToString()));
            Set(element, TipTextFontSizeProperty, v => text.FontSize = Convert.ToDouble(v));
            Set(element, TipTextForegroundProperty, v => text.Foreground = v as Brush ?? (Brush)new BrushConverter().ConvertFrom(v.ToString()));
            Set(element, TipTextMarginProperty, v => text.Margin = v is Thickness ? (Thickness)v : new Thickness(Convert.ToDouble(v)));
            var border = new Border { Child = text, BorderThickness = new Thickness(1), Background = Brushes.LightYellow, BorderBrush = Brushes.Gray };
            Set(element, TipCalloutFillProperty, v => border.Background = v as Brush ?? (Brush)new BrushConverter().ConvertFrom(v.ToString()));
            Set(element, TipCalloutStrokeProperty, v => border.BorderBrush = v as Brush ?? (Brush)new BrushConverter().ConvertFrom(v.ToString()));
            Set(element, TipMaxWidthProperty, v => border.MaxWidth = Convert.ToDouble(v));
            Set(element, TipMinWidthProperty, v => border.MinWidth = Convert.ToDouble(v));
            Set(element, TipMaxHeightProperty, v => border.MaxHeight = Convert.ToDouble(v));
            Set(element, TipMinHeightProperty, v => border.MinHeight = Convert.ToDouble(v));
            popup = new Popup { Child = border, PlacementTarget = element, Placement = PlacementMode.Relative, HorizontalOffset = point.X, VerticalOffset = point.Y, IsOpen = true };

            object duration = element.GetValue(TipDurationProperty);
            if (duration == null) return;
            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(Convert.ToDouble(duration)) };
            timer.Tick += delegate { DeInitTips(); };
            timer.Start();
        }

        /// <summary>Closes the tip shown, if any.</summary>
        public static void DeInitTips()
        {
            if (timer != null) timer.Stop();
            timer = null;
            if (popup != null) popup.IsOpen = false;
            popup = null;
        }

        static void Set(FrameworkElement element, DependencyProperty property, Action<object> apply)
        {
            object value = element.GetValue(property);
            if (value != null) apply(value);
        }
    }
}
