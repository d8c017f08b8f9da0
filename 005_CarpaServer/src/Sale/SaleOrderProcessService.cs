/*
 * Serves the sales order process report. Initialize publishes the data source and a direction
 * label: 发 when flag is missing or "0", and 收 otherwise. The data source runs Web_SaleOrderProcess
 * with the operator id, totals qty, total and taxtotal, and regroups rows by ptypeid after the
 * join.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
	[NeedLogin]
	public class SaleOrderProcessService : PageService {
		public override void Initialize() {
			base.Initialize();

			Context["SaleOrderProcessDataSource"] = new SaleOrderProcessDataSource(PageParams);
			Context["type"] = (PageParams.GetValue<string>("flag", "0") == "0") ? "发" : "收";
		}
	}

	[Serializable]
	public class SaleOrderProcessDataSource : XWDbPagerDataSource {
		public SaleOrderProcessDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString) {
			queryParams = pageParams;
			queryParams["OperatorID"] = UserInfo.UserID;
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper) {
			return AppUtilsFunction.ExecuteProcedure("Web_SaleOrderProcess", queryParams);
		}

		public override void AddSummaryItems(SummaryItemCollection items) {
			items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
        }
        protected override void DoAfterJoin(DbHelper dbHelper, System.Data.DataTable table)
        {
            // Copies the grouped result, then empties table and refills it row by row. Each column
            // of table is read by name from the grouped row, so the grouped table must contain
            // every one of those columns or the indexer throws.
            System.Data.DataTable gridTable = CarpaServer.Common.GernerGroupBYFunction.ProcessDataTable("ptypeid", "ptypeid_fullname", "qty,total,taxtotal", "billcode", table).Copy();

            table.Clear();

            foreach (System.Data.DataRow dr in gridTable.Rows)
            {
                System.Data.DataRow currRow = table.NewRow();

                foreach (System.Data.DataColumn dc in currRow.Table.Columns)
                {
                    currRow[dc.ColumnName] = dr[dc.ColumnName];
                }

                table.Rows.Add(currRow);
                table.AcceptChanges();
            }

        }
    }
}
