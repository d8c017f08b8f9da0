using System;
using System.Collections.Generic;
using System.Drawing;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// One series of a chart: its title, colour, and the values by x position with their labels.
    /// </summary>
    [Serializable]
    public class ChartItem
    {
        private readonly IDictionary<double, double> data = new SortedDictionary<double, double>();
        private readonly IList<string> axisXLabels = new List<string>();

        public string Title { get; set; }

        public string WebColor { get; set; }

        public Color Color { get; set; }

        public IDictionary<double, double> Data { get { return data; } }

        public IList<string> AxisXLabels { get { return axisXLabels; } }

        /// <summary>
        /// Adds a point after the last one, labelled on the x axis.
        /// </summary>
        public void AddCoordinate(string label, double value)
        {
            axisXLabels.Add(label);
            data[axisXLabels.Count] = value;
        }

        public void AddCoordinate(string label, decimal value)
        {
            AddCoordinate(label, (double)value);
        }
    }

    public enum ChartMode
    {
        Bar,
        Line,
        Pie
    }

    public enum ChartLegendPos
    {
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>
    /// The schedules (hash objects or dictionaries) between two times, for a scheduler.
    /// </summary>
    public interface ISchedulerDatasource
    {
        object GetScheduleList(DateTime beginDate, DateTime endDate);

        /// <summary>True when the schedule was added.</summary>
        bool AddSchedule(IDictionary<string, object> schedule);

        bool UpdateSchedule(IDictionary<string, object> schedule);

        bool DeleteSchedule(IDictionary<string, object> schedule);
    }

    /// <summary>
    /// What a request to a page asks for: the whole page, one part of it, or one control.
    /// </summary>
    public enum PageStage
    {
        FullRequest,
        RunPagePart,
        UpdateControl
    }

    public enum CssLengthUnit
    {
        Pixel,
        Percent
    }
}
