/*
 * Login-protected analysis page: Initialize publishes a paged data source that calls
 * Web_QueryQP_BInteAnsi with the page parameters, the current operator and defaults for three
 * filters. Its summary always totals the base amount columns and adds the n-prefixed columns only
 * in some currency situations.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Stat
{
    /// <summary>
    /// QP_BInteAnsi 的摘要说明
    /// </summary>
    [NeedLogin]
    public class QP_BInteAnsiService : DbPageService
    {

        public override void Initialize()
        {
            base.Initialize();
            // The flag is written only when the system has no foreign currency; otherwise the
            // Context key is left unset rather than set to true.
            if (!SysData.IsForeignCurrency)
                Context["IsForeignCurrency"] = false;
            Context["QP_BInteAnsiDataSource"] = new BInteAnsiLineDataSource(PageParams);
        }

    }

    [Serializable]
    public class BInteAnsiLineDataSource : XWDbPagerDataSource
    {
        public BInteAnsiLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            // ifshowzeroqty defaults to 1 and the text filters to empty strings; these writes also
            // change pageParams, since both names refer to one object.
            queryParams.CheckSetValue("ifshowzeroqty", 1);
            queryParams.CheckSetValue("usercode", "");
            queryParams.CheckSetValue("fullname", "");
        }


        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            return dbHelper.ExecuteProcedure("Web_QueryQP_BInteAnsi", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("credit");
            items.Add("buytotalmoney");
            items.Add("saletotal");
            items.Add("wxtotal");
            items.Add("arretotal");
            items.Add("apretotal");
            items.Add("paytotalinmoney");
            items.Add("rectotalinmoney");
            items.Add("artotal");
            items.Add("aptotal");
            items.Add("qmtotal");
            items.Add("qcartotal");
            items.Add("qcaptotal");
            items.Add("qctotal");
            // The n-prefixed totals are added when a cid is chosen or the system has no foreign
            // currency. Example: with foreign currency on and no cid, GetValue falls back to 0,
            // the test fails, and only the base totals plus kycredit are summed.
            if (this.queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("nbuytotalmoney");
                items.Add("nsaletotal");
                items.Add("nwxtotal");
                items.Add("narretotal");
                items.Add("napretotal");
                items.Add("npaytotalinmoney");
                items.Add("nrectotalinmoney");
                items.Add("nartotal");
                items.Add("naptotal");
                items.Add("nqmtotal");
                items.Add("nqcartotal");
                items.Add("nqcaptotal");
                items.Add("nqctotal");
            }
            items.Add("kycredit");
        }
    }


}
