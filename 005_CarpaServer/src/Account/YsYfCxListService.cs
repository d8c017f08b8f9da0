/*
 * Provides a paged list page: Initialize places a YsYfCxListDataSource in Context. The data source
 * calls Web_QueryYsYfCxList in three modes: a normal page, a full report dump and a totals row.
 * All three modes share one queryParams hash and rewrite its paging keys on every call. The last
 * page table is kept so that ExpandColumn can turn its column names into paired customer columns
 * of advance-received and advance-paid amounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class YsYfCxListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["YsYfCxListDataSource"] = new YsYfCxListDataSource(PageParams);
        }
    }
    [Serializable]
    public class YsYfCxListDataSource : XWSpPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Zero-based index 7 is the eighth column; from there the customer columns come in pairs.
        /// </summary>
        private const int cCustomerColumnStartIndex = 7;
        [NonSerialized]
        private DataTable table;
        public YsYfCxListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Fixed starting values: the block page number is 1, and usercode and fullname are
            // empty.
            FieldNameIgnoreCase = false;
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["intBpageNo"] = 1;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {

            // In report mode, 9999999 rows on page 1 fetches everything in one call.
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
                // first is a zero-based row offset; incrementing it makes it one-based, and
                // decimal division avoids integer truncation. With 20 rows per page, first = 0
                // gives ceil(1/20) = 1, and first = 20 gives ceil(21/20) = 2.
                int pageNo = (int)Math.Ceiling((decimal)++first / UserInfo.UserDeRowCount);
                queryParams["pageNo"] = pageNo;
                queryParams["PageRows"] = UserInfo.UserDeRowCount;
                queryParams["GoPageNo"] = queryParams["pageNo"];
                queryParams["bCount"] = 10;
                queryParams["bPageNo"] = queryParams["intBpageNo"];
                queryParams["IsSum"] = 0;
            }
            table = dbHelper.ExecuteProcedure("Web_QueryYsYfCxList", queryParams);

            return table;
        }

        /// <summary>
        /// 外层调用DoSum函数调用
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            IHashObject rs = new HashObject();
            // IsSum = 1 makes the same procedure return totals; every column of its first row is
            // copied into the result hash.
            queryParams["PageRows"] = 9999999;
            queryParams["GoPageNo"] = 1;
            queryParams["bCount"] = 10;
            queryParams["bPageNo"] = queryParams["intBpageNo"];
            queryParams["IsSum"] = 1;
            DataTable dtSum = AppUtilsFunction.ExecuteProcedure("Web_QueryYsYfCxList", queryParams);
            int i = 0;
            for (; i < dtSum.Columns.Count; i++)
            {
                rs[dtSum.Columns[i].ColumnName] = dtSum.Rows[0][dtSum.Columns[i].ColumnName];
            }
            DataRow temp = dtSum.Rows[0];
            // The totals row's typeid column is read as the item count, so the totals result must
            // have at least one row.
            itemCount = Convert.ToInt32(temp["typeid"].ToString());
            return rs;
        }


        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Adds every summed field, then adds the leaf-count figure from GetBaseCount as
            // "_customercount".
            IHashObject datahash = base.GetSumData();
            foreach (KeyValuePair<string, Object> item in datahash)
            {
                items.Add(item.Key, item.Value);
            }
            items.Add("_customercount", GetBaseCount());
        }


        private int GetBaseCount()
        {
            int re = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {             
                string strtypeid = string.Empty;
                // An empty etypeid falls back to "00001" as the root type id.
                strtypeid = (queryParams.GetValue<string>("etypeid") == "")?"00001":queryParams.GetValue<string>("etypeid");
                db.AddParameter("@OperatorId", UserInfo.UserID);
                db.AddParameter("@TypeId", strtypeid);
                // Counts leaf entries (sonnum = 0) that the operator can access and that also fall
                // under the chosen base type.
                DataTable dtCount = db.ExecuteSQL("select count(*) as ecount from F_GetManETypeAll(@OperatorId) f inner join F_GetAllBaseTypeId(@TypeId,3) d on d.TypeId = f.typeId where f.sonnum = 0");
                re = Convert.ToInt32(dtCount.Rows[0]["ecount"]);
            }
            return re;
        }
        public void ExpandColumn(Galbenia.Web.Script.ColumnExpandInfo info)
        {
            info.Name = "Customer";
            //列头始于第八列
            for (int i = cCustomerColumnStartIndex; i < base.TableColumnCount; i += 2)
            {
                string customername = table.Columns[i].ColumnName;
                customername = customername.Substring(0, customername.Length - 4);
                if (info.Captions.Contains(customername)) //去重
                    continue;
                info.Captions.Add(customername);
                info.DataFields.Add(customername + "预收金额");
                info.DataFields.Add(customername + "预付金额");
            }
        }
    }
}
