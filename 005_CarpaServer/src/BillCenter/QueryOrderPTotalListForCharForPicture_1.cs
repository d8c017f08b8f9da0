/*
 * Builds a single chart series from grid rows passed in the page parameters. The page service
 * creates the data source from its page params and puts it in the context. The data source's
 * constructor refreshes at once, adding one coordinate per grid row.
 */
namespace CarpaServer.BillCenter
{
    using Galbenia.Web.Script;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class QueryOrderPTotalListForCharForPictureService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["QueryOrderPTotalListForCharForPictureDataSource"] = new QueryOrderPTotalListForCharForPictureDataSource(base.PageParams);
        }
    }

    [Serializable]
    public class QueryOrderPTotalListForCharForPictureDataSource : ChartDataSource
    {
        public QueryOrderPTotalListForCharForPictureDataSource(IHashObject pageParams)
        {
            this.queryParams = pageParams;
            this.DoRefresh();
        }

        protected override void DoRefresh()
        {
            IList segmentListData = this.queryParams["griddata"] as IList;
            // Every row adds a point to this same item, so the chart holds one series whose points
            // follow the row order.
            ChartItem chartItem = this.AddItem();
            for (int i = 0; i < segmentListData.Count; i++)
            {
                IHashObject value = (HashObject)segmentListData[i];
                string curField = value["sjdrp"].ToString();
                string key = "";
                double result = 0.0;

                // The row's sjdrp value names the column whose value is plotted, and any key
                // starting with ausername gives the label. If several keys match a prefix, the
                // last one iterated wins.
                foreach(KeyValuePair<string,object> item in value)
                {
                    if (item.Key.StartsWith("ausername"))
                    {
                        key = Convert.ToString(item.Value);
                    }
                    if (item.Key.StartsWith(curField))
                    {
                        result = Convert.ToDouble(item.Value);
                    }
                }
                // A row with no ausername value is plotted under a single-space label.
                if (key == "")
                {
                    key = " ";
                }
                chartItem.AddCoordinate(key, result);
            }
        }
    }
}
