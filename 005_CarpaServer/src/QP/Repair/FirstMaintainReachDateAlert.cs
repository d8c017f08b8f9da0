/*
 * Backs a first-maintenance due-date alert page. Initialize puts a pager data source in the
 * context, and on each query that source hands the page parameters to a helper that runs
 * QP_Web_FirstMaintainReachDayALert for the current user. getAllDataTable then reads a pager's
 * rows back and keeps only the driver phone and the customer name.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class FirstMaintainReachDateAlertService : DbPageService
    {

        public override void Initialize()
        {
            base.Initialize();
            this.Context["MFirstReachALertDataSource"] = new RAlertBaseSource(this.PageParams);
        }

        [WebMethod]
        public IHashObjectList getAllDataTable(string PagerId)
        {
            IHashObjectList datas = new HashObjectList();

            HashObject obj;
            foreach (DataRow dr in this.GetDbPagerDataTable(PagerId).Rows)
            {
                obj = new HashObject();
                obj["DriverMobilePhone"] = dr["RATypeID_DriverMobilePhone"];
                obj["bname"] = dr["BTypeID_fullname"];
                datas.Add(obj);
            }

            return datas;
        }
    }

    [Serializable]
    class RAlertBaseSource : XWDbPagerDataSource
    {
        public RAlertBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            RAlertDataSourceHelper helper = new RAlertDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }

    class RAlertDataSourceHelper
    {
        private DbHelper dbHelper;

        public RAlertDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional and carry no names: the current user ID first, then the
            // intday page parameter.
            return this.dbHelper.ExecuteProcedure("QP_Web_FirstMaintainReachDayALert", new object[] { UserInfo.UserID,   queryParams["intday"] });
        }
    }
}
