/*
 * Serves the invoice remittance detail page for sales or purchases. Initialize first builds a
 * paged data source from the page parameters. It then fills Context with the date range, the
 * titles and the price-masking strings, chosen from the type parameter and the cost-price
 * permission. The data source adds the operator ID, an empty Comment and an nType copy of type,
 * then runs Web_QueryInVoiceHkDetail through AppUtilsFunction with the whole collection.
 * InvHkDetailHelper calls the same procedure through a DbHelper, using ten positional arguments
 * instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;


namespace CarpaServer.Invoice
{
    /// <summary>
    /// 发票汇款明细
    /// </summary>
    [NeedLoginAttribute]
    public class InVoiceHkDetailBaseService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            Context["InvHkDetailDataSource"] = new InvHkDetailDataSource(PageParams);

            SetContext(PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            HashObject obj = new HashObject();
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            string strtype = PageParams["type"].ToString();
            Context["cstWidth"] = "1000";
            // Any type other than "sale", for example "buy", yields the purchase titles 采购 and 付款.
            Context["title"] = PageParams["type"].ToString() == "sale" ? "销售" : "采购";
            Context["colTitle"] = PageParams["type"].ToString() == "sale" ? "回款" : "付款";
            Context["type"] = strtype;
            Context["obj"] = obj;
            // Masked only when the user lacks the cost-price right and the type is "buy";
            // IfCheckOstprice below masks for every type whenever that right is missing.
            Context["passWordText"] = (!Limit.LIMIT_CHECKCOSTPRICE && (strtype == "buy")) ? "****" : "";
            Context["IfCheckOstprice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
    }

    [Serializable]
    public class InvHkDetailDataSource : XWDbPagerDataSource
    {
        public InvHkDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["Comment"] = "";
            // nType mirrors type, so the sale or buy selector is present in the collection under
            // both names.
            queryParams["nType"] = queryParams["type"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryInVoiceHkDetail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalmoney");
            items.Add("preferencemoney");
            items.Add("kptotal");
            items.Add("skptotal");
            items.Add("hktotal");
        }
    }

    public class InvHkDetailHelper
    {
        private DbHelper dbHelper;
        public InvHkDetailHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // In this positional call the operator comes from the session rather than from
            // queryParams, and the eighth argument is always an empty string.
            return dbHelper.ExecuteProcedure("Web_QueryInVoiceHkDetail",
                new object[]{
                UserInfo.UserID,
                queryParams["dtypeid"],
                queryParams["etypeid"],
                queryParams["btypeid"],
                queryParams["ktypeid"],
                queryParams["startdate"],
                queryParams["enddate"],
                "",
                queryParams["billType"],
                queryParams["type"], }
          );
        }
    }
}
