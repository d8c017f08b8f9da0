using System.Collections.Generic;
using System.Windows.Media;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The series of a client chart, built by DoRefresh from the query parameters the chart is
    /// refreshed with.
    /// </summary>
    public class ChartDataSource
    {
        static readonly string[] palette = { "#4F81BD", "#C0504D", "#9BBB59", "#8064A2", "#4BACC6", "#F79646", "#2C4D75", "#772C2A", "#5F7530", "#4D3B62" };
        readonly List<ChartItem> chartItems = new List<ChartItem>();
        protected IHashObject queryParams = new HashObject();

        public IList<ChartItem> ChartItems
        {
            get { return chartItems; }
        }

        /// <summary>Takes new query parameters and builds the series again.</summary>
        public void SetQueryParams(IHashObject queryParams)
        {
            if (queryParams != null) this.queryParams = queryParams;
            DoRefresh();
        }

        public void ClearItems()
        {
            chartItems.Clear();
        }

        public ChartItem AddItem()
        {
            return AddItem(string.Empty);
        }

        /// <summary>Adds a series, coloured by its place among the others.</summary>
        public ChartItem AddItem(string title)
        {
            var item = new ChartItem { Title = title, WebColor = palette[chartItems.Count % palette.Length] };
            chartItems.Add(item);
            return item;
        }

        public ChartItem AddItem(string title, double value)
        {
            ChartItem item = AddItem(title);
            item.AddCoordinate(title, value);
            return item;
        }

        protected virtual void DoRefresh()
        {
        }

        internal static Brush ParseBrush(string webColor)
        {
            return new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString(webColor));
        }
    }
}
