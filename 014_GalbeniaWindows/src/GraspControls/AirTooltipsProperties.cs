using System.Windows;
using System.Windows.Media;

namespace GraspControls
{
    /// <summary>
    /// The look and text of a callout tip (GraspToolTipService) that a page sets on an element
    /// before it starts the tip; each property starts at the callout's usual value.
    /// </summary>
    public class AirTooltipsProperties
    {
        public AirTooltipsProperties()
        {
            TextFontFamily = SystemFonts.MessageFontFamily;
            TextFontSize = 12;
            TextForeground = Brushes.Black;
            TextMargin = new Thickness(4);
            TipCalloutStroke = Brushes.Gray;
            TipCalloutFill = Brushes.LightYellow;
            TipCalloutArrowHeight = 8;
            TipMaxWidth = double.PositiveInfinity;
            TipMaxHeight = double.PositiveInfinity;
            TipDuration = 3000;
        }

        public FontFamily TextFontFamily { get; set; }

        public double TextFontSize { get; set; }

        public Brush TextForeground { get; set; }

        public Thickness TextMargin { get; set; }

        public Style TipCalloutStyle { get; set; }

        public Brush TipCalloutStroke { get; set; }

        public Brush TipCalloutFill { get; set; }

        public double TipCalloutArrowHeight { get; set; }

        public double TipMaxWidth { get; set; }

        public double TipMinWidth { get; set; }

        public double TipMaxHeight { get; set; }

        public double TipMinHeight { get; set; }

        /// <summary>
        /// How long the tip shows, in milliseconds.
        /// </summary>
        public int TipDuration { get; set; }

        public string TipText { get; set; }
    }
}
