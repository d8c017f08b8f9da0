using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Carpa.Collections;
using Visifire.Charts;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A chart of a form: the series of its DataSource, drawn by a Visifire chart in the Mode
    /// chosen. Refresh builds the series again (with new query parameters); clicking a point
    /// raises DataPointsSelected with the Visifire DataPoint as the sender.
    /// </summary>
    public class Chart : Control
    {
        readonly Visifire.Charts.Chart chart = new Visifire.Charts.Chart();
        readonly List<double> totalYValue = new List<double>();
        ChartDataSource dataSource;
        ChartMode mode;

        public Chart()
        {
            DecimalScale = 2;
            Content = chart;
        }

        public event MouseButtonEventHandler DataPointsSelected;

        public ChartMode Mode
        {
            get { return mode; }
            set { mode = value; Refresh(); }
        }

        public string Title
        {
            get { return chart.Title; }
            set { chart.Title = value; }
        }

        public string AxisYTitle { get; set; }

        /// <summary>Whether the chart is drawn in 3D (also in a mode other than _3D).</summary>
        public bool View3D
        {
            get { return view3D; }
            set { view3D = value; chart.View3D = value || mode == ChartMode._3D; }
        }
        bool view3D;

        /// <summary>The chart is drawn flat: the reverse of View3D.</summary>
        public bool ViewPlane
        {
            get { return !View3D; }
            set { View3D = !value; }
        }

        /// <summary>Whether the series are listed in the legend (the default); a hidpie series never is.</summary>
        public bool ShowInLegend
        {
            get { return showInLegend; }
            set { showInLegend = value; Refresh(); }
        }
        bool showInLegend = true;

        /// <summary>The number of decimals the values are shown with.</summary>
        public int DecimalScale { get; set; }

        /// <summary>The series' colours, as #RRGGBB separated by commas, taken in turn.</summary>
        public string ColorSetType { get; set; }

        /// <summary>The format of the left Y axis' labels.</summary>
        public string AxesYFormatStringLeft { get; set; }

        /// <summary>The format of the values shown on the points.</summary>
        public string YValueFormatString { get; set; }

        /// <summary>The sum of each series' values, in the order of the series.</summary>
        public IList<double> TotalYValue
        {
            get { return totalYValue; }
        }

        public ChartDataSource DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Refresh(); }
        }

        public void Refresh()
        {
            chart.Series.Clear();
            totalYValue.Clear();
            chart.View3D = view3D || mode == ChartMode._3D;
            if (dataSource == null) return;
            string[] colors = string.IsNullOrEmpty(ColorSetType) ? new string[0] : ColorSetType.Split(',');
            int index = 0;
            foreach (ChartItem item in dataSource.ChartItems)
            {
                var series = new DataSeries
                {
                    LegendText = item.Title,
                    RenderAs = RenderOf(item.Mode == ChartMode.Bar ? mode : item.Mode),
                    Color = colors.Length > 0 ? ChartDataSource.ParseBrush(colors[index % colors.Length].Trim()) : item.GetBrush(),
                    YValueFormatString = item.YValueFormatString ?? YValueFormatString,
                    ShowInLegend = showInLegend && item.Mode != ChartMode.hidpie,
                };
                double[] values = item.Data.Values.ToArray();
                for (int i = 0; i < values.Length; i++)
                {
                    var point = new DataPoint { AxisXLabel = i < item.AxisXLabels.Count ? item.AxisXLabels[i] : null, YValue = Math.Round(values[i], DecimalScale) };
                    point.MouseLeftButtonUp += PointMouseLeftButtonUp;
                    series.DataPoints.Add(point);
                }
                totalYValue.Add(Math.Round(values.Sum(), DecimalScale));
                chart.Series.Add(series);
                index++;
            }
        }

        /// <summary>Hands the query parameters to the data source, which builds its series again.</summary>
        public void Refresh(IHashObject queryParams)
        {
            if (dataSource != null) dataSource.SetQueryParams(queryParams);
            Refresh();
        }

        /// <summary>Saves the chart as it shows to a PNG file the user chooses.</summary>
        public void SaveImage()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = "PNG 图片|*.png", DefaultExt = ".png" };
            if (dialog.ShowDialog() != true) return;
            var bitmap = new RenderTargetBitmap(Math.Max(1, (int)ActualWidth), Math.Max(1, (int)ActualHeight), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(this);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (Stream stream = dialog.OpenFile()) encoder.Save(stream);
        }

        void PointMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (DataPointsSelected != null) DataPointsSelected(sender, e);
        }

        static RenderAs RenderOf(ChartMode mode)
        {
            switch (mode)
            {
                case ChartMode.Line:
                case ChartMode.line:
                    return RenderAs.Line;
                case ChartMode.Pie:
                case ChartMode.pie:
                case ChartMode.hidpie:
                case ChartMode.IPie:
                    return RenderAs.Pie;
                case ChartMode.Doughnut:
                    return RenderAs.Doughnut;
                case ChartMode.Horizontal:
                case ChartMode.NegativeBar:
                    return RenderAs.Bar;
                default:
                    return RenderAs.Column;
            }
        }
    }
}
