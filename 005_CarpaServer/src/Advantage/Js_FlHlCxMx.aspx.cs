/*
 * Shows a detail list whose titles and column labels depend on whether ntype equals "148". The
 * data source forces the sort value to "1" and hands its query to a helper. The helper calls the
 * Gp_AdvantageStat procedure with positional arguments and returns the table as it comes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Advantage
{
    [NeedLogin]
    public class FlHlCxMxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["FlHlCxMxDataSource"]=new FlHlCxMxDataSource(this.PageParams);
            // ntype "148" picks the first label set and any other value picks the second; the
            // three lines below use the same test.
            Context["repname"] = PageParams["ntype"].ToString()=="148"?"返利查询":"获利查询";
            Context["colname"] = PageParams["ntype"].ToString()=="148"?"返利":"获利";
            Context["sortlist"] = PageParams["ntype"].ToString()=="148" ? "按返利金额排序":"按获利金额排序";
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            Context["pusercode"] = PageParams["pusercode"].ToString();
            Context["pfullname"] = PageParams["pfullname"].ToString();
            // The display name is resolved from stypeid through the stype base list.
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", PageParams.GetValue<String>("stypeid"));
        }
    }
    [Serializable]
    public class FlHlCxMxDataSource : XWDbPagerDataSource
    {
        public FlHlCxMxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Any sort value sent by the page is overwritten with "1".
            this.queryParams["sort"] = "1";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The helper uses the DbHelper supplied by the base class and does not dispose of it.
            FlHlCxMxDataSourceHelper helper = new FlHlCxMxDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
    /// <summary>
    /// 穿透返回的数据处理
    /// </summary>
    public class FlHlCxMxDataSourceHelper
    {
        private DbHelper dbHelper;

        public FlHlCxMxDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The arguments are matched by position, so their order must follow the procedure's
            // parameter order; the two empty strings fill fixed slots between the unit and product
            // ids.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Gp_AdvantageStat", new object[]{
                     UserInfo.UserID,
                    "BillDetail" , 
                    queryParams["startdate"] ,
                    queryParams["enddate"] ,
                    queryParams["btypeid"] ,
                     "" ,
                    queryParams["ptypeid"] ,
                     "" ,
                    queryParams["ntype"] ,
                    queryParams["stypeid"] ,
                    queryParams["sort"]   })
                );

        }

        /// <summary>
        /// The table is returned unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }

    }
}
