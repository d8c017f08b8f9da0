// Stands in for Visifire.Gauges (the SLVisifire.Gauges assembly), a third-party Silverlight
// gauge library that no registry serves: gauges keep their scales and indicators and the values
// set on them; the gauge's drawing is not rebuilt.
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Visifire.Gauges
{
    public enum GaugeTypes
    {
        Circular,
        Linear,
    }

    public class Gauge : Control
    {
        readonly ObservableCollection<Indicator> indicators = new ObservableCollection<Indicator>();
        readonly ObservableCollection<LinearScale> linearScales = new ObservableCollection<LinearScale>();

        public GaugeTypes Type { get; set; }

        public ObservableCollection<Indicator> Indicators
        {
            get { return indicators; }
        }

        public ObservableCollection<LinearScale> LinearScales
        {
            get { return linearScales; }
        }
    }

    /// <summary>The scale of a linear gauge, from Minimum to Maximum.</summary>
    public class LinearScale : Control
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }

        /// <summary>The format of the scale's labels.</summary>
        public string ValueFormatString { get; set; }
    }

    /// <summary>What a gauge points at or shows.</summary>
    public abstract class Indicator : Control
    {
        public double Value { get; set; }
    }

    public class NeedleIndicator : Indicator
    {
    }

    public class BarIndicator : Indicator
    {
    }

    /// <summary>An indicator that shows a text for the gauge's state.</summary>
    public class StateIndicator : Indicator
    {
        public string Text { get; set; }
    }
}
