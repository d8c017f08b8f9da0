/*
 * Builds a purchase line statistics report for input type "G" (labelled goods) or "J" (labelled
 * supplier) over a date range. Initialize reads the page parameters and works out labels and
 * column visibility flags from the current user's buyOrder column authority and the chkPf
 * checkbox. It puts these into Context together with a BuyLineDataSource. The data source renames
 * the same page parameters to the chv-prefixed names that the Web_StatTypeBuyLineQuery stored
 * procedure takes and runs that procedure for each query. Its summary row adds the profit columns
 * only when chkPf is on.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatTypeBuyLineBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject obj = new HashObject();
            string startDate = AppUtils.DateToStr(PageParams["startDate"]);
            string endDate = AppUtils.DateToStr(PageParams["endDate"]);
            string inputType = PageParams["inputType"].ToString();
            string billtype = PageParams["chvBilltype"].ToString();
            string chkPt = PageParams["chkPt"].ToString();
            // An empty bill type selection falls back to a fixed list, but only in
            // obj["billType"]; the data source reads chvBilltype from the page parameters itself.
            if (String.IsNullOrEmpty(billtype))
            {
                billtype = "34,6,161,145";
            }
            string reportName = string.Empty;
            // Only "G" and "J" get a report label; any other input type leaves it empty.
            switch (inputType)
            {
                case "G":
                    reportName = "商品";
                    break;
                case "J":
                    reportName = "供货商";
                    break;
                default:
                    break;
            }

            // Users without the cost price check limit get "****" as the mask text; users with it
            // get an empty string.
            string passWordText = Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****";
            Context["startDate"] = startDate;
            Context["endDate"] = endDate;
            obj["billType"] = billtype;
            
            // Each column's visibility comes from the current user's authority on buyOrder
            // columns, looked up by column name.
            CarpaServer.Service.OperatorBillAuthority bp = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, "buyOrder");
            Context["sum_qtyVisible"] = bp.CanShow("sum_qty");
            Context["priceVisible"] = bp.CanShow("price");
            Context["sum_totalVisible"] = bp.CanShow("sum_total");
            Context["sum_taxtotalVisible"] = bp.CanShow("sum_taxtotal");
            Context["taxgeVisible"] = bp.CanShow("taxge");
            
            Context["zeropriceqtyVisible"] = bp.CanShow("zeropriceqty");


            Context["nqtyVisible"] = bp.CanShow("sum_qty");

            Context["passWordText"] = passWordText;
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["strReportName"] = reportName;
            // Both conditions are needed: chkPt "1" with inputType "J" still hides the column.
            Context["ptVisible"] = chkPt == "1" && inputType == "G" ? true : false;
            Context["unitVisible"] = inputType == "G" ? true : false;
            // chkPf counts as on for "true" in any letter case or for "1", and even then each
            // profit column shows only if the authority allows it.
            if (PageParams["chkPf"].ToString().ToLower() == "true" || PageParams["chkPf"].ToString().ToLower() == "1")
            {
                Context["pfVisible"] = bp.CanShow("advantagetotal");
            }
            else
            {
                Context["pfVisible"] = false;
            }
            if (PageParams["chkPf"].ToString().ToLower() == "true" || PageParams["chkPf"].ToString().ToLower() == "1")
            {
                Context["pfJbVisible"] = bp.CanShow("pricetotal");
            }
            else
            {
                Context["pfJbVisible"] = false;
            }
            Context["monthVisible"] = inputType == "G" ? true : false;
            obj["inputType"] = inputType;
            Context["obj"] = obj;
            Context["BuyLineDataSource"] = new BuyLineDataSource(PageParams);

            bool isnot2s = false;
            // isnot2s is true only for product name "QP" together with QPVer "2".
            if (AppUtils.productName == "QP" && AppUtils.QPVer == "2")
                isnot2s = true;
            else
                isnot2s = false;
            Context["isnot2s"] = isnot2s;
            Context["nqtyvisible"] = UserConfig.DoubleUnit ? true : false;
            
        }
    }
    [Serializable]
    public class BuyLineDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// queryParams is the same hash object as the page's PageParams, so the chv keys written
        /// here also appear there.
        /// </summary>
        public BuyLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams=pageParams;

            queryParams["chvInputType"] = queryParams["inputType"];
            queryParams["chvStartDate"] = queryParams["startDate"];
            queryParams["chvEndDate"] = queryParams["endDate"];
            // For "G" the product filter comes from typeidIndex and the partner filter from
            // btypeid; otherwise ptypeid is used and chvBTypeId is left as the page sent it.
            if (queryParams["inputType"].ToString() == "G")
            {
                queryParams["chvPTypeId"] = queryParams["typeidIndex"];
                queryParams["chvBTypeId"] = queryParams["btypeid"];
            }
            else
            {
                queryParams["chvPTypeId"] = queryParams["ptypeid"];
                queryParams["chvBTypeId"] = queryParams["chvBTypeId"];
            }
            queryParams["chvETypeId"] = queryParams["etypeid"];
            queryParams["chvKTypeId"] = queryParams["ktypeid"];
            queryParams["chvOrderBy"] = "";
            queryParams["chvOperatorID"] = UserInfo.UserID;
            queryParams["chvComment"] = queryParams["comment"];
            queryParams["chvZY"] = queryParams["zy"];
            queryParams["chvPF"] = queryParams["chkPf"];
            queryParams["chvDX"] = queryParams["chkDx"];
            queryParams["chvBilltype"] = queryParams["chvBilltype"];
            queryParams["chvDTypeId"] = queryParams["dtypeid"];
            queryParams["chvUserCode"] = "";
            queryParams["chvFullName"] = "";
            queryParams["unitvalue"] = 3;
        }
        /// <summary>
        /// The dbHelper argument is not used; the stored procedure gets the whole queryParams hash
        /// as its parameters.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_StatTypeBuyLineQuery", queryParams);
        }
        /// <summary>
        /// These names must match columns the procedure returns. chkPf is tested here with "1" or
        /// lower-cased "true", matching the checks in Initialize.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sum_qty");
            items.Add("sum_total");
            items.Add("sum_taxtotal");
            items.Add("taxge");
            items.Add("zeropriceqty");
            if (queryParams["chkPf"].ToString() == "1" || queryParams["chkPf"].ToString().ToLower() == "true")
            {
                items.Add("pricetotal");
                items.Add("advantagetotal");
            }
            items.Add("nqty");
        }
    }
}
