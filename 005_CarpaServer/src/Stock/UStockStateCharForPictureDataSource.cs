/*
 * Builds a single-series chart from grid rows passed in under the page parameter griddata. The
 * constructor stores the parameters and calls DoRefresh at once, so the chart is complete when the
 * object is built. For each row, sjdrp names the prefix of the key whose value becomes the point,
 * and a key starting with ausername supplies the label.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.Common;
using System.Collections;
using System.Data.OleDb;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 库存状况图表
    /// </summary>
    [Serializable]
    public class UStockStateCharForPictureDataSource : ChartDataSource
    {
        public UStockStateCharForPictureDataSource(IHashObject pageParams)
        {
            queryParams = pageParams;
            DoRefresh();
        }
        protected override void DoRefresh() {
            IList list = queryParams["griddata"] as IList;
            // All points go into this one item, one coordinate per grid row, in list order.
            ChartItem item = AddItem();
            for (int i = 0; i < list.Count; i++)
            {
                // Each list element is cast to HashObject, so griddata must be a list of
                // HashObject rows.
                IHashObject listItem = (HashObject)list[i];
                string drpValue = listItem["sjdrp"].ToString();
                String stateName = "";
                double stateValue = 0;
                // Keys are scanned in enumeration order. The label is the last ausername key seen
                // before the first key that starts with drpValue; that key supplies the value and
                // ends the scan. A row with no matching key keeps the value 0.
                foreach (System.Collections.Generic.KeyValuePair<string, object> keypair in listItem)
                {
                    if (keypair.Key.StartsWith("ausername")) {
                        stateName = Convert.ToString(keypair.Value);
                    }
                    if (keypair.Key.StartsWith(drpValue))
                    {
                        stateValue = Convert.ToDouble(keypair.Value);
                        break;
                    }
                }
                // An empty label is replaced by a single space before the point is added.
                if (stateName == "")
                {
                    stateName = " ";
                }
                item.AddCoordinate(stateName, stateValue);
            }


        }
    }
}
