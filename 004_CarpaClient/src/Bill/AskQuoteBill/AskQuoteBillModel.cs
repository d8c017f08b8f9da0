/*
 * Stores the quote bill's start and end dates as strings in the shared FormData, under the
 * "begindate" and "enddate" keys, so any other code reading FormData sees the same values.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;
using Newtonsoft.Json.Linq;
using Carpa.Silverlight;

namespace CarpaClient.Bill.AskQuoteBill
{
	public class AskQuoteBillModel : BillModel
	{
	  # region 报价单

      /// <summary>
      /// 开始单据日期
      /// </summary>
      public string StartDate
      {
          get
          {
              return FormData.GetValue<string>("begindate", null);
          }
          // The IDictionary indexer adds the key if it is missing and overwrites it otherwise, so
          // repeated sets keep a single entry.
          set
          {
              ((IDictionary<string, object>)FormData)["begindate"] = value;
          }
      }

      /// <summary>
      /// 结束单据日期
      /// </summary>
      public string EndDate
      {
          get
          {
              return FormData.GetValue<string>("enddate", null);
          }
          set
          {
              ((IDictionary<string, object>)FormData)["enddate"] = value;
          }
      }
	  #endregion
	}
}
