/*
 * Holds the serializable settings for one Flash chart: title, chart mode, data file or data
 * source, decimal scale, and pie and bar display options.
 */
using System;

namespace Galbenia.Web.Script.UI {
	[Serializable]
	internal class FlashChartParams {
		public string Title;
		public ChartMode Mode = ChartMode.Bar;
		public string DataFile;
		public ChartDataSourceBase DataSource;
		public int DecimalScale = 4;
		public string PieTip;
		public bool ShowPieLabel = true;
		public BarStyle BarStyle = BarStyle.Glass;
		public string BarColor = null;
		public int CurveWidth = 1;
		public int PieRadius = 0;
	}
}
