/*
 * Feeds the business analysis tree from the Web_QueryQP_BInteAnsiTree procedure, using the page
 * parameters plus the current user id, and declares which columns get summary totals. The cid page
 * parameter decides whether the n-prefixed amount columns are totalled as well.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{
    [Serializable]
    public class QP_BInteAnsiTreeDataSource : XWDbPagerDataSource
    {
        public QP_BInteAnsiTreeDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Web_QueryQP_BInteAnsiTree", queryParams);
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

            // The n-prefixed columns are totalled only when a single currency is chosen or foreign
            // currency is off. With foreign currency on and cid 0, 15 columns are summed; in every
            // other case 28 are.
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)//如果不是所有货币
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

                
            // kycredit is always summed, in last place, whichever branch ran.
            items.Add("kycredit");
        }
    }
}
