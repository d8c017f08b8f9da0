/*
 * Backs the purchase statistics detail page. Initialize fills the context with the assist types,
 * the raw page params, the data source, print and price-visibility flags, two operation lists for
 * the user's branch, and whether multi-unit input is on. The data source tells its clothing-aware
 * base class which columns carry product, color, size and quantity. It also names the columns to
 * subtotal and the price columns. DoQuery calls FZQueryBuyDetail only when the params contain
 * "_stat".
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Base;
using Galbenia.XiWa.Script;
using System.Reflection.Emit;

namespace CarpaServer.Buy
{
    public class QuerybuyDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["title"] = "商品采购统计--明细";
            this.Context["AssisttypeList"] = AppUtils.GetAssisttype();
            this.Context["obj"] = this.PageParams;
            this.Context["QuerybuyDetailDataSource"] = new QuerybuyDetailDataSource(this.PageParams);

            //是否有打印权限：
            this.Context["enablePrint"] = UserLimit.SPCGTJ_DY;
            // Yields an empty string when the user holds the permission and "****" otherwise. The
            // same pattern applies to ShowRetail on the next line.
            this.Context["ReplaceText"] = UserLimit.SPCGTJ_CBCK == true ? "" : "****";
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ == true ? "" : "****";
            this.Context["Opid2"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
            this.Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(6, AppUtils.UserInfo.BranchID);
            this.Context["IsMutiUnitMode"] = IsMutiUnitMode();
        }

        private bool IsMutiUnitMode()
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                // True only when the stored value equals 1, and any other value gives false.
                return helper.ExecuteIntSQL(sql) == 1;
            }
        }
    }

    [Serializable]
    [DelayQuery]
    public class QuerybuyDetailDataSource : DressDbPagerDataSource
    {
        public QuerybuyDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;
            // Names of result columns the base class reads product, color and size ids and the
            // quantity from.
            this.FieldSettings.PtypeIdField = "ptypeid";
            this.FieldSettings.ColorIdField = "pctypeid";
            this.FieldSettings.SizeIdField = "pstypeid";
            this.FieldSettings.QtyField = "qty";
            // Columns to subtotal, given in lower case.
            this.NeedSubtotalFields.Add("qty");
            this.NeedSubtotalFields.Add("total");
            this.NeedSubtotalFields.Add("taxtotal");
            this.NeedSubtotalFields.Add("tax_total");
            this.NeedSubtotalFields.Add("retailtotal");

            // Pairs each price column with the amount column passed alongside it.
            this.AddPriceField("buyprice2", "Total");
            this.AddPriceField("TaxPrice2", "Tax_total");
        }
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("Taxtotal");
            items.Add("Tax_total");
            items.Add("RetailTotal");
            items.Add("unit2qty");
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Without the "_stat" key no procedure runs, and an empty table with no columns is
            // returned.
            if (queryParams.ContainsKey("_stat"))
            {
                // Every key read below must be present. A missing key gives null, and ToString on
                // it throws.
                dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
                dbHelper.AddParameter("szBeginData", queryParams["StartDate"].ToString());//开始日期 yyy-mm-dd
                dbHelper.AddParameter("szEndData", queryParams["Enddate"].ToString());      //结束日期
                // An empty string means no filter and is sent as -1. Otherwise the original value
                // goes through, so "" gives -1 and "7" gives "7". The same rule holds through
                // attrib8.
                dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
                dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
                dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
                dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
                dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
                dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
                dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
                dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
                // Parent ids use "0" rather than "" as the no-filter marker and map it to -1. An
                // empty string here is passed through unchanged.
                dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
                dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
                dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
                dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
                dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
                dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
                dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
                dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
                dbHelper.AddParameter("sizeid", queryParams["psrec"].ToString());
                dbHelper.AddParameter("Colorid", queryParams["pcrec"].ToString());
                dbHelper.AddParameter("btypeid", queryParams["btypeid"].ToString());
                dbHelper.AddParameter("pricetype", queryParams["pricetype"].ToString());
                dbHelper.AddParameter("szBranchId", queryParams["ctypeid"].ToString());//门店名称--扩展名称查询操作名称
                dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"].ToString());//仓库 bill  单头
                dbHelper.AddParameter("szEtypeId", queryParams["etypeid"].ToString());
                // The operator always comes from the signed-in user, never from the params.
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
                // Opid2 and Opid3 are passed as the raw param objects, without the string
                // conversion used above.
                dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
                dbHelper.AddParameter("OpId3", queryParams["Opid3"]);

                // Uses every parameter added above, so all AddParameter calls must come before
                // this call.
                DataTable dt = dbHelper.ExecuteProcedure("FZQueryBuyDetail");
                return dt;
            }
            else
            {
                return new System.Data.DataTable();
            }
        }
    }
}
