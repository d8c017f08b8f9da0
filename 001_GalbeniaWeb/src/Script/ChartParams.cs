/*
 * Chart settings with their defaults. A data source implementing IChartParamsInit can change the
 * public titles, while the sizes, fonts, mode, colors, legend position and linked data source are
 * internal.
 */
using System.Drawing;

namespace Galbenia.Web.Script {
    [System.Serializable]
    public class ChartParams {
        public string Title = "标题";
        public string AxisXTitle = "X坐标";
        public string AxisYTitle = "Y坐标";

        internal int Width, Height;
        internal int SavedWidth, SavedHeight;
        internal int DecimalScale;
        internal ChartDataSourceBase DataSource;
        internal string LegendFontName = "新宋体";
        internal string LabelDetailFontName = "新宋体";
        internal int LegendFontSize = 12;
        internal int LabelDetailFontSize = 12;
        internal ChartMode Mode = ChartMode.Bar;
        internal bool IsGradientColor = true;
        internal Color Color = Color.FromArgb(200, 200, 255);
        internal Color PanelColor = Color.LightGoldenrodYellow;
        internal Color LegendColor = Color.White;
        internal ZedGraph.PieLabelType pieLabelType = ZedGraph.PieLabelType.Value;
        internal ChartLegendPos legendPos = ChartLegendPos.Top;
    }

    /// <summary>
    /// 图表数据源实现此接口，以设置其图表的参数（标题、坐标轴标题等）。
    /// </summary>
    public interface IChartParamsInit {
        /// <summary>
        /// Receives the chart's settings object, so the implementer edits its fields in place.
        /// </summary>
        void SetChartParams(ChartParams chartParams);
    }
}
