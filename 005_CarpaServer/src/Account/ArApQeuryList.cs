/*
 * Lists receivables or payables per customer (typeid), spread across branch (stypeid) columns. The
 * data source turns the flag page parameter into ntype and chooses the fields to show. It pages
 * the distributed columns one at a time. SetQueryParams maps the client's pageno onto that column
 * page before handing off to the base class. AddSummaryItems drops the n-prefixed totals from the
 * summary when cid is 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using System.Web;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class ArApQeuryListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["ArApCx_ListDataSource"] = new ArApQueryListDataSource(PageParams);
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
    }

    [Serializable]
    public class ArApQueryListDataSource : DistributingDbPagerDataSource
    {
        public ArApQueryListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            queryParams = pageParams;
            // flag must be present. "a" gives ntype 1, and any other value gives 2.
            queryParams["ntype"] = queryParams["flag"].ToString() == "a" ? 1 : 2;
            queryParams["EndDatePoint"] = "";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["pageno"] = 1;
            queryParams["cid"] = pageParams.GetValue<string>("cid","0");

            KeyField = "typeid";
            DistributingField = "stypeid";
            ShowFields.Add("ArLimit");
            ShowFields.Add("ntotal00");
            ShowFields.Add("total00");
            ShowFields.Add("nbqaddtotal");
            ShowFields.Add("bqaddtotal");
            ShowFields.Add("nbqrectotal");
            ShowFields.Add("bqrectotal");
            ShowFields.Add("nqmtotal");
            ShowFields.Add("qmtotal");
            ShowFields.Add("limitartotal");

            DistributingExpandColumnName = "Customer";
            DistributingBaseTypeName = "stype";

            NeedColumnPager = true;
            // One distributed column group per page. ColumnPagerIndex selects which group,
            // starting at 1.
            ColumnPagerSize = 1;
            ColumnPagerIndex = 1;
        }

        public override void SetQueryParams(IHashObject queryParams)
        {

            if (!queryParams.ContainsKey("pageno"))
            {
                ColumnPagerIndex = 1;
            }
            else
            {
                // A non-numeric pageno throws a FormatException here.
                ColumnPagerIndex = Convert.ToInt32(queryParams["pageno"].ToString());
            }
            base.SetQueryParams(queryParams);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_ArApQeuryList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            if (queryParams.GetValue<int>("cid",0) == 0)
            {
                // These exclusions must be registered before base.AddSummaryItems builds the
                // summary.
                NoSummaryFields.Add("ntotal00");
                NoSummaryFields.Add("nbqaddtotal");
                NoSummaryFields.Add("nbqrectotal");
                NoSummaryFields.Add("nqmtotal");
            }
            base.AddSummaryItems(items);
        }
    }
}
