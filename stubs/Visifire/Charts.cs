// Stands in for Visifire.Charts (the SLVisifire.Charts assembly), a third-party Silverlight
// charting library that no registry serves: the chart, its series and their points keep what is
// set on them and arrange the points in a panel. A point raises MouseLeftButtonUp as a control
// does. The library's own drawing (axes, legends, 3-D, animation) is not rebuilt.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace Visifire.Charts
{
    public enum RenderAs
    {
        Column,
        Bar,
        Line,
        Pie,
        Doughnut,
    }

    /// <summary>A chart: titles and series, each series' points laid out side by side.</summary>
    public class Chart : ContentControl
    {
        readonly ObservableCollection<DataSeries> series = new ObservableCollection<DataSeries>();
        readonly StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };

        public Chart()
        {
            Content = panel;
            series.CollectionChanged += delegate
            {
                panel.Children.Clear();
                foreach (DataSeries s in series) panel.Children.Add(s);
            };
        }

        public ObservableCollection<DataSeries> Series
        {
            get { return series; }
        }

        public string Title { get; set; }

        public bool View3D { get; set; }
    }

    /// <summary>One series of a chart; each of its points is a child of the series.</summary>
    public class DataSeries : ContentControl
    {
        readonly ObservableCollection<DataPoint> dataPoints = new ObservableCollection<DataPoint>();
        readonly StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };

        public DataSeries()
        {
            Content = panel;
            dataPoints.CollectionChanged += delegate
            {
                panel.Children.Clear();
                foreach (DataPoint point in dataPoints)
                {
                    point.Parent = this;
                    panel.Children.Add(point);
                }
            };
        }

        public ObservableCollection<DataPoint> DataPoints
        {
            get { return dataPoints; }
        }

        public RenderAs RenderAs { get; set; }

        public string LegendText { get; set; }

        public Brush Color { get; set; }

        public string YValueFormatString { get; set; }

        public bool ShowInLegend { get; set; }
    }

    /// <summary>A point of a series: its label on the X axis and its value.</summary>
    public class DataPoint : ContentControl
    {
        /// <summary>The series the point belongs to.</summary>
        public new DataSeries Parent { get; internal set; }

        public string AxisXLabel { get; set; }

        public double YValue { get; set; }

        /// <summary>The series' legend text, which a point shows as its own.</summary>
        public string LegendText
        {
            get { return Parent == null ? null : Parent.LegendText; }
        }

        /// <summary>True when a pie slice is pulled out of the pie.</summary>
        public bool Exploded { get; set; }
    }
}
