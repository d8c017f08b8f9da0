/*
 * Provides a paged stock-state grid that gains two percentage columns, plus a column layout for
 * the page. DoQuery runs UStockStateCharDataSourceHelper and sums qty and total over all rows. It
 * then writes each row's share of those sums as text. ExpandColumn reads the columns of
 * base.QueryData and describes up to three data columns followed by the two percentage columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Collections.Generic;

namespace CarpaServer.Stock
{
	[Serializable]
	public class UStockStateCharDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
	{

		public UStockStateCharDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
		}


		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			UStockStateCharDataSourceHelper helper = new UStockStateCharDataSourceHelper(dbHelper);
			DataTable table = helper.DoQuery(queryParams);

            // Cells are summed through ToString and Convert.ToDecimal, so a DBNull cell becomes an
            // empty string and makes the conversion throw.
            decimal Total_sum_qty = new decimal(0);
            decimal Total_sum_total = new decimal(0);

            for (int i = 0; i < table.Rows.Count; i++)
            {
                Total_sum_qty += Convert.ToDecimal(table.Rows[i]["qty"].ToString());
                Total_sum_total +=Convert.ToDecimal(table.Rows[i]["total"].ToString());
            }

            // Both percentage columns are typed string because each cell holds a number followed
            // by a % sign.
            DataColumn qtyPercent = new DataColumn("qtyPercent",typeof(string));
            DataColumn totalPercent = new DataColumn("totalPercent",typeof(string));

            table.Columns.Add(qtyPercent);
            table.Columns.Add(totalPercent);

            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                // A zero sum gives "0%" on every row instead of dividing by zero. Example: qty 3
                // with a sum of 8 gives 3*100/8 = 37.5, which is rounded to two places by
                // AppUtils.Round before the % is appended.
                if (Total_sum_qty == 0)
                {
                    row["qtyPercent"] = "0%";
                }
                else
                {
                    decimal qty= AppUtils.Round( (Convert.ToDecimal(table.Rows[i]["qty"].ToString()) * 100)/ Total_sum_qty,2);
                    row["qtyPercent"] = (qty).ToString() + "%";

                }
                if (Total_sum_total == 0)
                {
                    row["totalPercent"] = "0%";
                }
                else
                {
                    decimal total = AppUtils.Round((Convert.ToDecimal(table.Rows[i]["total"].ToString()) * 100) / Total_sum_total , 2);
                    row["totalPercent"] = (total).ToString() + "%";
                }
            
            }
            return table;
		}


        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable table = base.QueryData;
            info.Name = "Customer";
            
            string colname;

            // Column 0 is skipped and the loop breaks after index 3, so at most columns 1 to 3 get
            // captions before the two percentage columns.
            for (int i=1; i<table.Columns.Count;i++)
            {
                colname = table.Columns[i].Caption.ToString();
                if (i == 1)
                {
                    // The last character of column 1's caption is bound as @TypeOrder, e.g.
                    // "attrib1" gives "1". It is used to find the name of the chosen assist type,
                    // and no matching row leaves the caption empty.
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                    dbHelper.AddParameter("@TypeOrder", colname.Substring(colname.Length-1,1));
                    IHashObject resultRow = dbHelper.SelectFirstRow("SELECT  TypeName from AssistType where choose=1 AND TypeOrder=@TypeOrder ");
                    info.Captions.Add(resultRow == null ? "" : resultRow["typename"].ToString());
                    info.DataFields.Add(colname);
                    }
                }
                else
                {
                    info.Captions.Add(_GetShowName(colname));
                    info.DataFields.Add(colname);
                }
                if (i == 3)
                {
                    break;
                }
            }
            info.Captions.Add("百分比");
            info.DataFields.Add("qtyPercent");
            // Both percentage columns share the caption 百分比 and are told apart only by their data
            // fields.
            info.Captions.Add("百分比");
            info.DataFields.Add("totalPercent");
        }

        /// <summary>
        /// Maps qty and total to display names and returns "defaultName" for anything else. The
        /// dictionary uses the default case-sensitive comparer, so "Total" does not match "total".
        /// </summary>
        private string _GetShowName(string colname)
        {
            IDictionary<string, string> NameDic = new Dictionary<string, string>();
            NameDic.Add("qty", "库存数量");
            NameDic.Add("total", "库存金额");
            
            string colName = "";
            if (!NameDic.TryGetValue(colname, out colName))
            {
                colName = "defaultName";
            }
            return colName;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
        }
    }
}
