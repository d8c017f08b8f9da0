/*
 * Shows the account postings of one bill. The page service reads the bill id and bill type from
 * the page parameters and converts them to numbers. It passes them to a pager data source, whose
 * query runs the GP_VIEWACCOUNT procedure with those two values.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class ViewAcountService : PageService
    {
        public override void Initialize()
        {
            //初始化页面数据源
            base.Initialize();
            string billnumberid = PageParams.GetValue<string>("billnumberid");
            string billtype = PageParams.GetValue<string>("billType");

            // Convert.ToInt16 on billType means a value outside the Int16 range throws an
            // OverflowException here, even though the parameter class stores an int.
            base.Context["atypeDetails"] = new FillViewAcountDataSource(Convert.ToInt32(billnumberid), Convert.ToInt16(billtype));
        }
    }

    [Serializable]
    public class FillViewAcountParam
    {
        public int billnumberid;
        public int billtype;
    }

    [Serializable]
    public class FillViewAcountDataSource : XWDbPagerDataSource<FillViewAcountParam>
    {
        public FillViewAcountDataSource(int billnumberid,int billType)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams.billnumberid = billnumberid;
            this.queryParams.billtype = billType;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            #region 直接调用存储过程
            DataTable dt = dbHelper.ExecuteProcedure("GP_VIEWACCOUNT", new object[] { queryParams.billnumberid,queryParams.billtype });  

            #endregion

            return dt;
        }

    }
}
