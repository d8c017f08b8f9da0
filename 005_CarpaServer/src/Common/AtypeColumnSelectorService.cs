/*
 * Backs an account picker. Initialize exposes page settings and an AtypeColumuSelectorPagerSource,
 * and GetAtypeAll returns every record through SelectorUtilsService. The pager source maps the
 * bill type to "ar", "ap" or "" in its constructor. DoQuery calls Web_SearchOneACarpa for one page
 * and captures the total row count in an output parameter that DoSum later reads.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class AtypeColumnSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["sysCount"] = 5;
            Context["atypeDataSource"] = new AtypeColumuSelectorPagerSource(PageParams);
            Context["mAty"] = UserInfo.PublicManAty;
            Context["ifmult"] = PageParams.GetValue<string>("ifmult");
            Context["isvisiblebalance"] = Limit.LIMIT_GATHERING_PAY_BALANCE;
        }

        /// <summary>
        /// 获取所有的往来单位的数据
        /// </summary>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        [WebMethod]
        public DataTable GetAtypeAll(IHashObject pageParams)
        {
            DataTable table = SelectorUtilsService.GetBaseAInfoAll(pageParams);
            return table;
        }

    }


    [Serializable]
    public class AtypeColumuSelectorPagerSource : XWSpPagerDataSource
    {
        //声明储存过程执行后返回的“记录总数”
        [NonSerialized]
        private IHashObject data;

        public AtypeColumuSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            //往来科目是(ar或ap)的单据类型字符串;
            string arType = ",11,45,160,141,167,168,172,4,93,85,148,149,195,305,196,189,";
            string apType = ",34,6,161,145,170,66,128,129,36,84,150,151,";
            //单据类型
            string billType = pageParams.GetValue<string>("billtype", "");
            //往来科目
            this.QueryParams["pretype"] = "";
            // Both lists start and end with commas, so only whole codes match: bill type 11 gives
            // ",11," and lands in ar, while 1 gives ",1," and matches neither. No code appears in
            // both lists, and an unknown or empty type leaves pretype empty.
            if (arType.Contains("," + billType + ","))
                this.QueryParams["pretype"] = "ar";
            if (apType.Contains("," + billType + ","))
                this.QueryParams["pretype"] = "ap";
        }


        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            dbHelper.AddParameter("chvQueryType", queryParams["type"]);
            dbHelper.AddParameter("pretype", queryParams.GetValue<string>("pretype", ""));
            dbHelper.AddParameter("billtype", queryParams.GetValue<string>("billtype", ""));
            dbHelper.AddParameter("chvParid", queryParams["nparid"]);
            dbHelper.AddParameter("chvPOS", queryParams["filter"]);
            // Adds one to first and divides by the page size, rounding up. With first 0 and count
            // 20 the page is ceil(1/20)=1; with first 20 it is ceil(21/20)=2. A count of 0 throws
            // DivideByZeroException.
            dbHelper.AddParameter("intPageNo", Math.Ceiling((decimal)++first / (decimal)count));
            dbHelper.AddParameter("intPageSize", count);
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@cid", queryParams["cid"]);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
            dbHelper.AddParameter("@denominated", queryParams.GetValue<string>("denominated", ""));


            dbHelper.AddOutputParameter("intRowCount", 0);
            DataTable dttable = dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchOneACarpa", out data);
            // Adds a cidfullname column and fills every row with the page's cidfullname parameter,
            // or with an empty string when it is absent.
            DataColumn dc = new DataColumn();
            dc.ColumnName = "cidfullname";
            dttable.Columns.Add(dc);
            for (int i = 0; i < dttable.Rows.Count; i++)
            {
                dttable.Rows[i]["cidfullname"] = queryParams.GetValue<string>("cidfullname", "");
            }
            return dttable;

        }

    }


}
