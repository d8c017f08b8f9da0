using System;
using System.Data;
using System.Data.SqlClient;

using Carpa;
using Carpa.Py;
using Carpa.Py.Win;
using Carpa.Utility.Excel;
using Carpa.Security;
using Carpa.Service;
using Carpa.Data;
using Carpa.Data.Entity;
using Carpa.Data.Provider;
using Carpa.Reporting.RDL;
using Carpa.ArchPerformance;
using Galbenia.Web.Script;
using Galbenia.Web.Management;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.DataSource;

namespace CarpaServer.Sale
{
    [Serializable]
    public class SaleCostCxDataSource : XWDbPagerDataSource
    {
        public SaleCostCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["OperatorId"] = UserInfo.UserID;
            this.queryParams["RepMode"] = "1";
            this.queryParams["BillNumberId"] = 0;
            this.queryParams["chvDX"] = this.queryParams["dx"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_SaleCostList", this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalqty");
            items.Add("zqtotalmoney");
            items.Add("xstotal");
            items.Add("taxtotal");
            items.Add("costtotal");
            items.Add("maoli");
            items.Add("sharefee");
        }
    }
}
