/*
 * Builds an invoice detail page for sales or purchases. Initialize places the paged data source
 * and the foreign-currency flag in the context, then SetContext fills in dates, titles, the
 * partner name and two extra totals. The data source sends the page parameters to
 * Web_XsCgFpTjQueryDetail, with the user ID and an nType copy of type added, and totals fifteen
 * columns. GetFaPiaoOtherTotal reads the extra totals through a separate procedure call on the
 * same parameter object.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Invoice
{
    [NeedLogin]
    public class InVoiceKpTjQueryDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["InVoiceKpDetailDataSource"] = new InVoiceKpDetailDataSource(this.PageParams);
            this.Context["IsForeignCurrency"]=SysData.IsForeignCurrency;
            SetContext(this.PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            HashObject obj=new HashObject();

            this.Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            this.Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);

            // ToString is called directly, so type and btypeid must not be null.
            string type = PageParams["type"].ToString();
            string btypeid = PageParams["btypeid"].ToString();

            this.Context["BtypeName"] = AppUtils.GetBaseFullName("btype", btypeid);
            // Any type other than "sale" gets the inbound and purchase titles, so "buy" and
            // unknown values look the same.
            this.Context["cTitle"] = type == "sale" ? "出库" : "入库";
            this.Context["title"] = type == "sale" ? "销售" : "采购";
            // For product QP, a sale shows the sale word as cTitle in place of the outbound word.
            if (type == "sale" && AppUtils.productName == "QP")
            {
                this.Context["cTitle"] = "销售";
            }
            this.Context["obj"] = obj;
            // Cost is masked with **** only for a "buy" page when LIMIT_CHECKCOSTPRICE is false;
            // every other type shows it.
            this.Context["passWordText"] = (Limit.LIMIT_CHECKCOSTPRICE || type != "buy") ? "" : "****";
            this.Context["IsFapiaoOtherTotal"] = (type == "sale" && AppUtils.productName == "QP");

            // This call also writes OperatorId into PageParams, which is the same object the data
            // source holds.
            IHashObjectList detailList2 = GetFaPiaoOtherTotal(PageParams);

            if (type == "sale" && AppUtils.productName == "QP" && detailList2.Count != 0)
            {
                              
                // Only the first row is read. A missing total or kaipiaototal falls back to 0
                // before it is turned into a string.
                this.Context["OtherTotal"] = detailList2[0].GetValue<decimal>("total", 0M).ToString();
                this.Context["KaipiaoOtherTotal"] =  detailList2[0].GetValue<decimal>("kaipiaototal", 0M).ToString();
            }
            else
            {
                // Every other case still publishes "0", so both keys are always present in the
                // context.
                this.Context["OtherTotal"] = "0";
                this.Context["KaipiaoOtherTotal"] = "0";
            }
        }

        [WebMethod]
        private static IHashObjectList GetFaPiaoOtherTotal(IHashObject PageParams)
        {
            IHashObjectList detailList = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // OperatorId is set on the caller's object, so the value stays in PageParams after
                // this call returns.
                PageParams["OperatorId"] = UserInfo.UserID;
                detailList = dbHelper.ProcedureSelect("Web_GetFaPiaoOtherTotal", PageParams);
                
            }
            return detailList;
        }
    }

    [Serializable]
    public class InVoiceKpDetailDataSource : XWDbPagerDataSource
    {
        public InVoiceKpDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["OperatorId"] = UserInfo.UserID;
            // The procedure takes the sale/buy switch as nType, so type is copied under that name.
            this.queryParams["nType"] = this.queryParams["type"];
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_XsCgFpTjQueryDetail", queryParams);
        }
        /// <summary>
        /// The page totals each of these result columns in its summary row.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("kqty");
            items.Add("ktotal");
            items.Add("wqty");
            items.Add("wtotal");

            items.Add("nktotal");
            items.Add("nwtotal");
            items.Add("skqty");
            items.Add("sktotal");
            items.Add("nsktotal");
            items.Add("cqty");
            items.Add("ctotal");
            items.Add("nctotal");
            items.Add("ntotal");
        }

    }
}
