/*
 * Serves two report pages, each built from a page service, a pager data source and a helper that
 * runs one stored procedure. Initialize fills Context with filter defaults, dropdown sources,
 * masking text, print flags and a data source built on the raw PageParams. When the pager queries,
 * the data source passes its DbHelper and those parameters to its helper. The sales detail page
 * also exposes a web method for operation lists, and its helper returns an empty table until the
 * parameters carry an _stat key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UQuerySaleDetailForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Missing or null dates fall back to AppUtils.CheckMonthProcDate and
            // AppUtils.GetCruDate. These defaults reach only the info object, not the data source,
            // which reads PageParams directly.
            string beginDate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ?
                PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string endDate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject data = new HashObject();
            // Each filter id and display name follows the same rule: an absent key or a null value
            // becomes an empty string, so later ToString calls on data never meet null.
            data["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            data["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            data["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            data["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            data["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            data["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            data["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            data["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            data["vtypeid"] = PageParams.ContainsKey("vtypeid") && PageParams["vtypeid"] != null ? PageParams["vtypeid"].ToString() : "";
            data["vfullname"] = PageParams.ContainsKey("vfullname") && PageParams["vfullname"] != null ? PageParams["vfullname"].ToString() : "";
            data["startdate"] = beginDate;
            data["enddate"] = endDate;
            data["optypeid"] = PageParams.ContainsKey("optypeid") && PageParams["optypeid"] != null ? PageParams["optypeid"].ToString() : "";
            data["opid"] = PageParams.ContainsKey("opid") && PageParams["opid"] != null ? PageParams["opid"].ToString() : "";
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            // The operation list is filtered by optypeid and ctypeid from data, so both are empty
            // strings when the page opens without them.
            Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(data["optypeid"].ToString(), data["ctypeid"].ToString());
            Context["info"] = data;
            Context["UQuerySaleDetailForDetailDataSource"] = new UQuerySaleDetailForDetailDataSource(PageParams);
            // ReplaceText is "" when UserLimit.SPXSMXB_CBCK holds and "****" otherwise;
            // enablePrint copies UserLimit.SPXSMXB_DY.
            Context["ReplaceText"] = UserLimit.SPXSMXB_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.SPXSMXB_DY;
        }

      
        /// <summary>
        /// Gives the client the same kind of list as ddlOpSource for any opType and branchId it
        /// sends, through SalePageHelper.GetOperationListByOp.
        /// </summary>
        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }

    [DelayQuery]
    [Serializable]
    public class UQuerySaleDetailForDetailDataSource : DressDbPagerDataSource
    {
        public UQuerySaleDetailForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // FieldSettings tell the base class which result columns hold the product, color, size
            // and quantity. NeedSubtotalFields names the columns to subtotal. All of these must
            // match the column names returned by FZSaleBillDetailCs.
            this.FieldSettings.PtypeIdField = "ptypeid";
            this.FieldSettings.ColorIdField = "pctypeid";
            this.FieldSettings.SizeIdField = "pstypeid";
            this.FieldSettings.QtyField = "qty";
            this.NeedSubtotalFields.Add("qty");
            this.NeedSubtotalFields.Add("bargaintotal");
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("bargaintotal");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQuerySaleDetailForDetailDataSourceHelper helper = new UQuerySaleDetailForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }

    public class UQuerySaleDetailForDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQuerySaleDetailForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Without an _stat key the result is a new DataTable with no columns and no rows, and
            // the procedure is not called.
            if (queryParams.ContainsKey("_stat"))
            {
                dbHelper.AddParameter("VchTypeID", queryParams["vtypeid"]);
                dbHelper.AddParameter("PtypeID", queryParams["ptypeid"]);
                dbHelper.AddParameter("BtypeID", queryParams["btypeid"]);
                dbHelper.AddParameter("KtypeID", queryParams["ktypeid"]);
                dbHelper.AddParameter("BeginDate", queryParams["startdate"]);
                dbHelper.AddParameter("EndDate", queryParams["enddate"]);
                // An empty psrec or pcrec is sent as -1 and any other value is passed as it is; a
                // null value would make ToString throw.
                dbHelper.AddParameter("sizeID", queryParams["psrec"].ToString() == "" ? -1 : queryParams["psrec"]);
                dbHelper.AddParameter("ColorID", queryParams["pcrec"].ToString() == "" ? -1 : queryParams["pcrec"]);
                dbHelper.AddParameter("branchid", queryParams["ctypeid"]);
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
                // An opid that is missing, null or empty is sent as "0"; otherwise its own value
                // is sent.
                dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
                DataTable temp = dbHelper.ExecuteProcedure("FZSaleBillDetailCs");// 查询存储过程  
                              
                return temp;
            }
            return new DataTable();
        }
    }
    #region 商品零售日趋势报表
    /// <summary>
    /// Page service for the product retail daily trend report; its data source and helper follow
    /// below.
    /// </summary>
    public class UQueryRetailDateSaleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject data = new HashObject();
            // By default the range runs from AppUtils.CheckMonthProcDate to AppUtils.GetCruDate.
            // The branch is the operator's own when IsJmOperator is true, otherwise the fixed id
            // "00001" with the name 内部机构. These values go only into info.
            data["startdate"] = AppUtils.CheckMonthProcDate();
            data["enddate"] = AppUtils.GetCruDate();
            data["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            data["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            Context["info"] = data;
            Context["UQueryRetailDateSaleDataSource"] = new UQueryRetailDateSaleDataSource(PageParams);
            Context["ReplaceText"] = UserLimit.LSRXSTJ_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.LSRXSTJ_DY;
            // ShowRetail masks retail values the same way, keyed on UserLimit.SJQX_LSJ.
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }
    }
    [DelayQuery]
    [Serializable]
    public class UQueryRetailDateSaleDataSource : XWDbPagerDataSource
    {
        public UQueryRetailDateSaleDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryRetailDateSaleDataSourceHelper helper = new UQueryRetailDateSaleDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        /// <summary>
        /// Each name must match a column of the FZQueryRetailDateSale result, which the helper
        /// returns without changes.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("RetailTotal");
            items.Add("DiscountTotal");
            items.Add("DeductTotal");
            items.Add("TaxTotal");
            items.Add("Tax_Total");
            items.Add("CostTotal");
            items.Add("Profittotal");
        }
    }
    public class UQueryRetailDateSaleDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQueryRetailDateSaleDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Every filter is passed on exactly as found in queryParams, with no defaults; only the
        /// operator id comes from the logged-in user.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {

            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@Ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@Btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@szStartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable temp = dbHelper.ExecuteProcedure("FZQueryRetailDateSale");// 查询存储过程  

            return temp;

        }
    }
    #endregion
}
