using System.Windows.Media;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// How a chart, or one series of it, is drawn. The lower-case members name a series' own
    /// drawing (a line series beside bar series), the others the chart's.
    /// </summary>
    public enum ChartMode
    {
        Bar,
        Line,
        Pie,
        Column,
        Horizontal,
        Doughnut,
        NegativeBar,
        IPie,
        _3D,
        bar,
        line,
        pie,
        hidpie,
    }

    /// <summary>
    /// The side of the chart whose Y axis a series is measured on.
    /// </summary>
    public enum YAxisAlign
    {
        Left,
        Right,
    }

    /// <summary>
    /// One series of a client chart: the framework's chart item (title, colour, the values by x
    /// position with their labels) with how the client draws it.
    /// </summary>
    public class ChartItem : Galbenia.Web.Script.ChartItem
    {
        public ChartItem()
        {
            Mode = ChartMode.Bar;
        }

        /// <summary>How this series is drawn; Bar takes the chart's mode.</summary>
        public ChartMode Mode { get; set; }

        public YAxisAlign YAxisAlign { get; set; }

        /// <summary>The series' line colour as #RRGGBB; null takes Color.</summary>
        public string BorderColor { get; set; }

        public double BorderThickness { get; set; }

        /// <summary>The format of this series' values; null takes the chart's.</summary>
        public string YValueFormatString { get; set; }

        public void AddCoordinate(string label, decimal value)
        {
            AddCoordinate(label, (double)value);
        }

        internal Brush GetBrush()
        {
            if (!string.IsNullOrEmpty(BorderColor)) return ChartDataSource.ParseBrush(BorderColor);
            if (!string.IsNullOrEmpty(WebColor)) return ChartDataSource.ParseBrush(WebColor);
            return new SolidColorBrush(System.Windows.Media.Color.FromRgb(Color.R, Color.G, Color.B));
        }
    }
}
