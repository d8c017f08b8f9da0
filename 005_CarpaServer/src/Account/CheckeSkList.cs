/*
 * Lists received-money checks, with paging done by the database. The page service publishes a data
 * source and a fixed caption naming the bill kinds that are counted. Before each procedure call
 * the data source fills paging values into its shared query hash. It keeps the last page's table
 * so ExpandColumn can turn each column from index 5 onward into a per-customer column. DoSum runs
 * a second procedure, and the single row it returns supplies the footer totals and the item count.
 * ExpandColumn therefore relies on DoQuery having run first.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class CheckeSkListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["CheckeSkListDataSource"] = new CheckeSkListDataSource(PageParams);
            Context["billnamelist"] = "统计单据：收款单、零售单、销售出库单、销售退货单、委托代销结算单、销售换货单";
        }
    }
    [Serializable]
    public class CheckeSkListDataSource : XWSpPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Columns before this index are the fixed ones; every later column of the result is
        /// treated as one customer.
        /// </summary>
        private const int cCustomerColumnStartIndex = 5;

        /// <summary>
        /// This field is not serialized, so after the data source is restored it stays null until
        /// DoQuery runs again.
        /// </summary>
        [NonSerialized]
        DataTable table;

        public CheckeSkListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            FieldNameIgnoreCase = false;
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["intBpageNo"] = 1;
            queryParams["billtypes"] = "305,11,45,141,160";
            queryParams["eusercode"] = "";
            queryParams["efullname"] = "";
            queryParams["BillTypeId"] = queryParams["billtypes"];
            queryParams.CheckSetValue("cid", 1);
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            if (IsReporting)
            {
                //解决报表中超过UserDeRowCount没数据的问题
                queryParams["PageRows"] = 9999999;
                queryParams["GoPageNo"] = 1;
                queryParams["bCount"] = 9999999;
                queryParams["bPageNo"] = 1;
            }
            else
            {
                // Turns the zero-based first row into a one-based page number. With 20 rows per
                // page, first=0 gives ceil(1/20)=1 and first=40 gives ceil(41/20)=3.
                int pageIndex = (int)Math.Ceiling((first + 1.0) / UserInfo.UserDeRowCount);

                queryParams["pageNo"] = pageIndex;
                queryParams["PageRows"] = UserInfo.UserDeRowCount;
                queryParams["GoPageNo"] = queryParams["pageNo"];
                queryParams["bCount"] = 10;
                queryParams["bPageNo"] = queryParams["intBpageNo"];
            }
            table = AppUtilsFunction.ExecuteProcedure("Web_QueryCheckGetMoneyList", queryParams);
            return table;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            IHashObject row = new HashObject();
            queryParams["PageRows"] = 9999999;
            queryParams["GoPageNo"] = 1;
            queryParams["bCount"] = 10;
            queryParams["bPageNo"] = queryParams["intBpageNo"];
            DataTable totalTable = AppUtilsFunction.ExecuteProcedure("Web_CalQueryCheckGetMoneyList", queryParams);

            // Copies every column of the first total row into the summary hash, so the procedure
            // has to return at least one row.
            for (int i = 0; i < totalTable.Columns.Count; i++)
            {
                row[totalTable.Columns[i].ColumnName] = totalTable.Rows[0][totalTable.Columns[i].ColumnName];
            }

            DataRow rows = totalTable.Rows[0];

            // The item count used for paging is read from the TypeId column of that same row.
            itemCount = Convert.ToInt32(rows["TypeId"].ToString());
            return row;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Every summed field becomes a summary item, and then "_customercount" is added as the
            // integer value of the 父节点 field.
            IHashObject t = base.GetSumData();
            foreach (KeyValuePair<string,object>kv in t)
            {
                items.Add(kv.Key, kv.Value);
            }
     
            items.Add ("_customercount",Convert .ToInt32 (t["父节点"]));
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer"; 

            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i++)
            {
                string customerName = table.Columns[i].ColumnName;
                info.Captions.Add(customerName);
                info.DataFields.Add(customerName);
            }
        }
    }
}
