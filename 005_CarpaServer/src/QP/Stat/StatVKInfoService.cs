/*
 * Prepares a paged query page. Missing date and btypeid parameters get defaults, and a data source
 * that runs Qp_QueryVkInfo is built from the parameters. A separate pds object holds the default
 * dates and the current item and stype selection, and goes into the context together with display
 * flags.
 */
using System;
using System.Data;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class StatVkInfoService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //设置默认查询日期
            string sDate, eDate;
            IHashObject pageObj;
            DateTime dtt = DateTime.Now;
            dtt = dtt.Date; //去除当的时分秒
            // The default start is midnight three months back. AddMonths clamps to the shorter
            // month, so the 31st can become the 30th or the end of February.
            dtt = dtt.AddMonths(-3);
            sDate = dtt.ToString("yyyy-MM-dd");
            eDate = AppUtils.GetCruDate();

            // Only missing keys are filled, so dates sent by the caller reach the data source
            // unchanged.
            if (!this.PageParams.ContainsKey("startdate")) this.PageParams.Add("startdate", sDate);
            if (!this.PageParams.ContainsKey("enddate")) this.PageParams.Add("enddate", eDate);
            if (!this.PageParams.ContainsKey("btypeid")) this.PageParams.Add("btypeid", "");
            

           
            base.Context["StatVkInfoDataSource"] = new StatVkInfoDataSource(base.PageParams);

            
            base.Context["IfUserFreeCustom"] = SysData.IsFreeItem;
            // Goods numbers are shown only when the setting is on and Costing is 0 or 3.
            base.Context["IfUseGoodsNumber"] = UserConfig.IfUseGoodsNumber && (SysData.Costing == 3 || SysData.Costing == 0);

           pageObj = new HashObject();
           // pds always gets the computed default dates, even when the caller sent other ones.
           pageObj["startdate"] = sDate;
           pageObj["enddate"] = eDate;
           // PageParams must contain usercode, fullname, ptypeid and stypeid with non-null values,
           // or ToString throws. Note that pfullname comes from the fullname key.
           pageObj["usercode"] = this.PageParams["usercode"].ToString();
           pageObj["pfullname"] = this.PageParams["fullname"].ToString();
           pageObj["ptypeid"] = this.PageParams["ptypeid"].ToString();
           pageObj["orderState"] = "0";
           pageObj["stypeid"] = this.PageParams["stypeid"].ToString();
           pageObj["sfullname"] = AppUtils.GetBaseFullName("stype", this.PageParams["stypeid"].ToString());

           base.Context["pds"] = pageObj;

           // An empty string shows cost prices; without the permission they are masked as "****".
           base.Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

           base.Context["btypename"] = UserConfig.BtypeAll ? "rtbtype" : "rtgtype";
        }
    }

    [Serializable]
    public class StatVkInfoDataSource : XWDbPagerDataSource
    {
        public StatVkInfoDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["OperatorId"] = UserInfo.UserID;
            this.queryParams["ordertype"] = "0"; //设置明细和汇总 0明细 1汇总
            queryParams.CheckSetValue("stypeid", "");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryVkInfo", queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("taxtotal");
        }
    }
}
