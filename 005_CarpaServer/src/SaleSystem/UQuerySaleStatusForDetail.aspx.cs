/*
 * Serves the sale-status detail query page. Initialize reads the page parameters into an info
 * object, using defaults for anything missing or null, and fills Context with that object, the
 * operator-type and operator dropdown sources, the assist type list, the grid data source and two
 * permission-based values. The grid data source is built from the raw page parameters, not from
 * info. It sets up the subtotal and summary columns and a price field. Each query it hands the
 * parameters to UQuerySaleStatusForDetailDataSourceHelper. GetOperationList lets the client reload
 * the operator list through the same helper call that Initialize uses for the first list.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Collections;
using CarpaServer.SaleSystem;
using System.Data;

namespace CarpaServer.SaleSystem {
    /// <summary>
    /// UQuerySaleStatus 的摘要说明
    /// </summary>
    public class UQuerySaleStatusForDetailService : PageService {

        public override void Initialize() {
            base.Initialize();
            // A key that is present but holds null falls back to the same default as a missing
            // key; an empty string is kept as it is.
            string startdate = (PageParams.ContainsKey("startdate") && PageParams["startdate"] != null) ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = (PageParams.ContainsKey("enddate") && PageParams["enddate"] != null) ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            HashObject info = new HashObject();
            // Every filter id and full name defaults to an empty string, so info never holds null
            // for these keys; the ToString calls on optypeid and ctypeid further down rely on
            // this.
            info["ptypeid"] = ((PageParams.ContainsKey("ptypeid")) && (PageParams["ptypeid"] != null)) ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = ((PageParams.ContainsKey("pfullname")) && (PageParams["pfullname"] != null)) ? PageParams["pfullname"].ToString() : "";
            info["ctypeid"] = ((PageParams.ContainsKey("ctypeid")) && (PageParams["ctypeid"] != null)) ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = ((PageParams.ContainsKey("cfullname")) && (PageParams["cfullname"] != null)) ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = ((PageParams.ContainsKey("ktypeid")) && (PageParams["ktypeid"] != null)) ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = ((PageParams.ContainsKey("kfullname")) && (PageParams["kfullname"] != null)) ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = ((PageParams.ContainsKey("btypeid")) && (PageParams["btypeid"] != null)) ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = ((PageParams.ContainsKey("bfullname")) && (PageParams["bfullname"] != null)) ? PageParams["bfullname"].ToString() : "";
            info["etypeid"] = ((PageParams.ContainsKey("etypeid")) && (PageParams["etypeid"] != null)) ? PageParams["etypeid"].ToString() : "";
            info["efullname"] = ((PageParams.ContainsKey("efullname")) && (PageParams["efullname"] != null)) ? PageParams["efullname"].ToString() : "";
            info["dtypeid"] = ((PageParams.ContainsKey("dtypeid")) && (PageParams["dtypeid"] != null)) ? PageParams["dtypeid"].ToString() : "";
            info["dfullname"] = ((PageParams.ContainsKey("dfullname")) && (PageParams["dfullname"] != null)) ? PageParams["dfullname"].ToString() : "";
            info["oparenttypeid"] = ((PageParams.ContainsKey("oparenttypeid")) && (PageParams["oparenttypeid"] != null)) ? PageParams["oparenttypeid"].ToString() : "";
            info["oparentfullname"] = ((PageParams.ContainsKey("oparentfullname")) && (PageParams["oparentfullname"] != null)) ? PageParams["oparentfullname"].ToString() : "";
            info["ochildtypeid"] = ((PageParams.ContainsKey("ochildtypeid")) && (PageParams["ochildtypeid"] != null)) ? PageParams["ochildtypeid"].ToString() : "";
            info["ochildfullname"] = ((PageParams.ContainsKey("ochildfullname")) && (PageParams["ochildfullname"] != null)) ? PageParams["ochildfullname"].ToString() : "";
            // iPriceType is the only filter whose default is "0" rather than an empty string.
            info["iPriceType"] = ((PageParams.ContainsKey("iPriceType")) && (PageParams["iPriceType"] != null)) ? PageParams["iPriceType"].ToString() : "0";
            info["startdate"] = startdate;
            info["enddate"] = enddate;
            info["optypeid"] = ((PageParams.ContainsKey("optypeid")) && (PageParams["optypeid"] != null)) ? PageParams["optypeid"].ToString() : "";
            info["opid"] = ((PageParams.ContainsKey("opid")) && (PageParams["opid"] != null)) ? PageParams["opid"].ToString() : "";
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            // ctypeid is passed as the branch argument, so the first operator list is filtered the
            // same way as a later GetOperationList call with the same selections.
            Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(info["optypeid"].ToString(), info["ctypeid"].ToString());
            Context["info"] = info;
            Context["AssisttypeList"] = AppUtils.GetAssisttype();

            // The data source gets PageParams itself, not info, so the defaults above (dates,
            // iPriceType, empty ids) do not reach the query; the helper reads whatever keys the
            // request carries.
            Context["UQuerySaleStatusForDetailDataSource"] = new UQuerySaleStatusForDetailDataSource(PageParams);
            // The value is an empty string when the user has the SJQX_LSJ limit and the mask
            // string otherwise.
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";//该模块要求，价格为空时显示为****，而不是空
            Context["printEnable"] = UserLimit.XSZKB_DY;
        }
        /// <summary>
        /// 加载操作员类型
        /// </summary>
        /// <param name="opType"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        [WebMethod]
        public IList GetOperationList(string opType, string branchId) {
            // This is the same call Initialize uses for ddlOpSource, so a reloaded list matches
            // the first one for equal arguments.
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }

    /// <summary>
    /// Pager data source for the detail grid: it keeps the page parameters and runs the
    /// stored-procedure query through the helper each time data is loaded.
    /// </summary>
    [Serializable,DelayQuery]
    public class UQuerySaleStatusForDetailDataSource : DressDbPagerDataSource {

        public UQuerySaleStatusForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
                // DoQuery reads only this stored parameter set, so later filter changes must
                // arrive as new page parameters.
                queryParams = pageParams;
            #region 需要按明细汇总的字段
            // Maps the result columns ptypeid, pctypeid, pstypeid and qty onto the base class's
            // product, color, size and quantity field settings.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "qty";
            // The seven subtotal columns registered here are the same set AddSummaryItems lists,
            // so subtotal rows and the summary row cover the same columns.
            NeedSubtotalFields.Add("qty");
            NeedSubtotalFields.Add("Total");

            NeedSubtotalFields.Add("RetailTotal");

            NeedSubtotalFields.Add("DeductTotal");    //须扣总金额
            NeedSubtotalFields.Add("Tax_Total"); //税额
            NeedSubtotalFields.Add("TaxTotal");  //未税金额
            NeedSubtotalFields.Add("bargainTotal");  //成交金额

            #endregion
            // Registers saleprice1 as a price column paired with the qty and bargainTotal columns.
            AddPriceField("saleprice1", "qty", "bargainTotal");
        }

        protected override System.Data.DataTable DoAfterLoad(System.Data.DataTable table) {
            DataTable newTable = base.DoAfterLoad(table);
            return newTable;
        }

        /// <summary>
        /// 添加汇总
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items) {
            // Names must match the result column names; they repeat the subtotal list from the
            // constructor in a different order.
            items.Add("qty");
            items.Add("Total");
            items.Add("RetailTotal");
            items.Add("DeductTotal");    //须扣总金额

            items.Add("TaxTotal");  //未税金额
            items.Add("Tax_Total"); //税额
            items.Add("bargainTotal");  //成交金额
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {
            // A new helper is created per query around the DbHelper the base class supplies, so no
            // parameter state carries over between queries.
            UQuerySaleStatusForDetailDataSourceHelper helper = new UQuerySaleStatusForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
}
