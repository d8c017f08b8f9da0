/*
 * Supplies a paged report from Web_QueryYsYfCxLine whose customer columns are added at run time.
 * DoQuery pages rows through page and column-page parameters. DoSum reruns the same procedure with
 * IsSum = 1 to get totals and the item count, and AddSummaryItems copies those totals plus a
 * customer count into the summary. ExpandColumn reads the table kept by the last DoQuery, so
 * DoQuery must run first.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [Serializable]
    public class YsYfCxLineDataSource : XWSpPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// From index 7 on, the result columns come in pairs, one pair per customer, and
        /// ExpandColumn steps over them two at a time.
        /// </summary>
        private const int cCustomerColumnStartIndex = 7;
        [NonSerialized]
        private DataTable table;

        public YsYfCxLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            FieldNameIgnoreCase = false;
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            // DoQuery and DoSum both copy this value into bPageNo.
            queryParams["intBpageNo"] = 1;//如果预收款明细的起始列的不选择，默认值是1
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {

            // For reporting, huge row counts and page 1 make the procedure return every row and
            // column in one call.
            if (IsReporting)
            {
                queryParams["PageRows"] = 9999999;
                queryParams["GoPageNo"] = 1;
                queryParams["bCount"] = 9999999;
                queryParams["bPageNo"] = 1;
                queryParams["IsSum"] = 0;
            }
            else
            {
                // The zero-based first row becomes a one-based page number. With 20 rows per page,
                // first = 40 gives ceiling(41/20) = 3.
                int pageNo = (int)Math.Ceiling((decimal)(first + 1)/UserInfo.UserDeRowCount);
                queryParams["pageNo"] = pageNo;
                queryParams["PageRows"] = UserInfo.UserDeRowCount ;
                queryParams["GoPageNo"] = queryParams["pageNo"];
                queryParams["bCount"] = 10;   //如果预收款明细的起始列的不选择，默认值是10
                queryParams["bPageNo"] = queryParams["intBpageNo"];
                queryParams["IsSum"] = 0;
            }

            table = dbHelper.ExecuteProcedure("Web_QueryYsYfCxLine", queryParams);
            return table;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            IHashObject rt = new HashObject();

            // These parameters are overwritten on the shared queryParams, so the next DoQuery must
            // set its own paging values again, which it does.
            queryParams["PageRows"] = 9999999;
            queryParams["GoPageNo"] = 1;
            queryParams["bCount"] = 10;
            queryParams["bPageNo"] = queryParams["intBpageNo"];
            queryParams["IsSum"] = 1;
            DataTable data = AppUtilsFunction.ExecuteProcedure("Web_QueryYsYfCxLine", queryParams);

            for (int i = 0; i < data.Columns.Count; i++)
            {
                // Every column of the first result row becomes a summary entry under its own
                // column name. Rows[0] needs at least one result row.
                rt[data.Columns[i].ColumnName] = data.Rows[0][data.Columns[i].ColumnName];
            }

            DataRow row = data.Rows[0];
            // In the summary row, the typeid column holds the item count that is passed out
            // through itemCount.
            itemCount = Convert.ToInt32(row["typeid"].ToString());
            return rt;

        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            IHashObject sumData = GetSumData();
            foreach (KeyValuePair<string, object> kv in sumData)
            {
                items.Add(kv.Key, kv.Value);
            }
            // The customer count comes from a separate query. It counts the current user's entries
            // where sonnum = 0 and deleted = 0.
            items.Add("_customercount", GetBaseCount(queryParams["etypeid"].ToString()));//获取客户家数

        }

        private int GetBaseCount(string etypeids)
        {
            int baseCount = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable table = dbHelper.ExecuteSQL("select count(*) as ecount from F_GetManETypeAll('" + ("" + UserInfo.UserID).Replace("'", "''") + "') where sonnum = 0 and deleted = 0");
                baseCount = Convert.ToInt32(table.Rows[0]["ecount"]);
            }
            return baseCount;
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";

            // Each step reads the first column of a pair. A repeated customer name is skipped, so
            // each caption is added once with its two data fields.
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i += 2)
            {
                string s = table.Columns[i].ColumnName;
                s = s.Substring(0, s.Length - 4); //“预收金额”为四个汉字
                if (info.Captions.Contains(s))
                {
                    continue;
                }
                info.Captions.Add(s);
                info.DataFields.Add(s + "预收金额");
                info.DataFields.Add(s + "预付金额");
            }
        }
    }
}
