/*
 * Serves a detail report for cent (points) changes over a date range. Initialize registers
 * CentDetailBaseSource and a hint string showing the range. For each page, the data source creates
 * a CentDetailDataSourceHelper. The helper calls QP_web_CentChangeDetail with the user id, the two
 * dates and six base-type filter ids taken straight from the page parameters.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;

using Galbenia.XiWa;

using CarpaServer.Utils;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{  
    [NeedLogin]
    public class CentChangeDetailService : PageService
    {        
        public override void Initialize()
        {
            base.Initialize();
            
            Context["RepairDetailBaseSource"] = new CentDetailBaseSource(this.PageParams);

            // Both startdate and enddate must be present, since they are read by indexer and
            // formatted into the caption.
            Context["hint"] = String.Format("日期：从{0}到{1}",
                this.PageParams["startdate"].ToString(), this.PageParams["enddate"].ToString());
        }
    }

    [Serializable]
    class CentDetailBaseSource : XWDbPagerDataSource
    {
        public CentDetailBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;                     
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            CentDetailDataSourceHelper helper = new CentDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        /// <summary>
        /// Only Qty and total are summed in the grid footer.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("total");
        }
    }


    class CentDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public CentDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The arguments are positional: user id, startdate, enddate, dtypeid, etypeid,
            // btypeid, ktypeid, ptypeid, stypeid. Every key must be in the page parameters.
            return dbHelper.ExecuteProcedure("QP_web_CentChangeDetail",
                UserInfo.UserID,            
                queryParams["startdate"], queryParams["enddate"], queryParams["dtypeid"], 
                queryParams["etypeid"],queryParams["btypeid"], queryParams["ktypeid"],queryParams["ptypeid"], queryParams["stypeid"]);            
        }
    }

   
}
