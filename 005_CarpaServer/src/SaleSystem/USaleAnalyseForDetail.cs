/*
 * Backs a sales analysis detail page: the service fills the page context with filter defaults,
 * dropdown sources, permission masks and a data source built from the raw page parameters. The
 * data source hands each query to a helper that binds the filters as parameters of stored
 * procedure FZSaleAnalyseListCS_BS and folds supply quantities and totals into the main ones.
 * After loading, the data source adds two percentage columns giving each row's share of the
 * table's sqty and Profittotal sums. It also declares which columns get subtotals and summary
 * rows.
 */
using System;
using System.Data;
using System.Collections;
using Aspose.Excel;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using CarpaServer;
using System.Xml.XPath;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using System.Data.Common;

namespace CarpaServer.SaleSystem
{
    public class USaleAnalyseForDetailService : PageService
    {
        /// <summary>
        /// Each filter key defaults to an empty string when absent or null, the start date falls
        /// back to AppUtils.CheckMonthProcDate and the end date to AppUtils.GetCruDate.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string curdate = PageParams.ContainsKey("startdate") && this.PageParams["startdate"] != null ? this.PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? this.PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";

            info["etypeid"] = PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null ? PageParams["etypeid"].ToString() : "";
            info["efullname"] = PageParams.ContainsKey("efullname") && PageParams["efullname"] != null ? PageParams["efullname"].ToString() : "";

            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";

            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";

            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";

            info["dtypeid"] = PageParams.ContainsKey("dtypeid") && PageParams["dtypeid"] != null ? PageParams["dtypeid"].ToString() : "";
            info["dfullname"] = PageParams.ContainsKey("dfullname") && PageParams["dfullname"] != null ? PageParams["dfullname"].ToString() : "";

            info["oparenttypeid"] = PageParams.ContainsKey("oparenttypeid") && PageParams["oparenttypeid"] != null ? PageParams["oparenttypeid"].ToString() : "";
            info["oparentfullname"] = PageParams.ContainsKey("oparentfullname") && PageParams["oparentfullname"] != null ? PageParams["oparentfullname"].ToString() : "";

            info["ochildtypeid"] = PageParams.ContainsKey("ochildtypeid") && PageParams["ochildtypeid"] != null ? PageParams["ochildtypeid"].ToString() : "";
            info["ochildfullname"] = PageParams.ContainsKey("ochildfullname") && PageParams["ochildfullname"] != null ? PageParams["ochildfullname"].ToString() : "";

            info["vfullname"] = PageParams.ContainsKey("vfullname") && PageParams["vfullname"] != null ? PageParams["vfullname"].ToString() : "";
            info["vchildtypeid"] = PageParams.ContainsKey("vchildtypeid") && PageParams["vchildtypeid"] != null ? PageParams["vchildtypeid"].ToString() : "";

            // ifstop keeps the parameter's own value rather than a string, unlike the other keys,
            // and defaults to false.
            info["ifstop"] = PageParams.ContainsKey("ifstop") && PageParams["ifstop"] != null ? PageParams["ifstop"] : false;

            info["startdate"] = curdate;
            info["enddate"] = enddate;
            info["optypeid"] = PageParams.ContainsKey("optypeid") && PageParams["optypeid"] != null ? PageParams["optypeid"].ToString() : "";
            info["opid"] = PageParams.ContainsKey("opid") && PageParams["opid"] != null ? PageParams["opid"].ToString() : "";
            this.Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            // Reads optypeid and ctypeid from info, so it must follow the lines that fill those
            // keys; missing parameters reach it as empty strings.
            this.Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(info["optypeid"].ToString(), info["ctypeid"].ToString());

            this.Context["info"] = info;
            this.Context["AssisttypeList"] = AppUtils.GetAssisttype();
            // The data source gets PageParams itself, not info, so the defaults gathered above do
            // not reach its query.
            this.Context["USaleAnalyseForDetailDataSource"] =new USaleAnalyseForDetailDataSource(PageParams);
            // Cost and retail values are masked with asterisks when the matching UserLimit flag is
            // false; an empty string means show them.
            this.Context["ReplaceText"] = UserLimit.SPXSFX_CBCK ? "" : "****";
            this.Context["enablePrint"] = UserLimit.SPXSFX_DY;
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }

        public USaleAnalyseForDetailService()
        {

        }

         /// <summary>
         /// Exposes the same operation lookup used in Initialize so the client can call it with a
         /// chosen type and branch.
         /// </summary>
         [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
        
    }

    [Serializable]
    [DelayQuery]
    public class USaleAnalyseForDetailDataSource : DressDbPagerDataSource
    {
        /// <summary>
        /// Keeps the page parameters for DoQuery, registers the fifteen subtotal columns and links
        /// qty, bsumqty and sqty to their expansion fields.
        /// </summary>
        public USaleAnalyseForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            FieldSettings.SizeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "qty";


            NeedSubtotalFields.Add("qty");
            NeedSubtotalFields.Add("total");
            NeedSubtotalFields.Add("tqty");
            NeedSubtotalFields.Add("ttotal");
            NeedSubtotalFields.Add("bqty");
            NeedSubtotalFields.Add("btotal");
            NeedSubtotalFields.Add("bsumqty");
            NeedSubtotalFields.Add("bsumtotal");
            NeedSubtotalFields.Add("supplyqty");
            NeedSubtotalFields.Add("supplytotal");

            NeedSubtotalFields.Add("sqty");
            NeedSubtotalFields.Add("stotal");
            NeedSubtotalFields.Add("costtotal");
            NeedSubtotalFields.Add("profittotal");
            NeedSubtotalFields.Add("retailtotal");


            AddQtyField("qty", "qtyExpand");
            AddQtyField("bsumqty", "qtyExpand1");
            AddQtyField("sqty", "qtyExpand2");
        }

        /// <summary>
        /// Adds summary items for the same fifteen columns the constructor marks for subtotals.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("tqty");
            items.Add("ttotal");
            items.Add("bqty");
            items.Add("btotal");
            items.Add("bsumqty");
            items.Add("bsumtotal");
            items.Add("supplyqty");
            items.Add("supplytotal");

            items.Add("sqty");
            items.Add("stotal");
            items.Add("costtotal");
            items.Add("profittotal");
            items.Add("retailTotal");
        }

        /// <summary>
        /// Makes two passes: the first sums sqty and Profittotal over all rows, the second stores
        /// each row's share as a percentage rounded to two places. For example, sqty 30 against a
        /// column sum of 120 gives XSSLBL 25.00. A zero sum leaves that column DBNull in every row
        /// instead of dividing by zero.
        /// </summary>
        protected override DataTable DoAfterLoad(DataTable table)
        {
            decimal salqty = 0, profittotal = 0 , totalCount=0, profitTotalCount =0;

            table.Columns.Add("XSSLBL", typeof(decimal));
            table.Columns.Add("XSJEBL", typeof(decimal));

            // Both sums must be complete before any ratio is set, hence the separate loop.
            foreach (DataRow dr in table.Rows)
            {
                totalCount += Convert.ToDecimal(dr["sqty"]);
                profitTotalCount += Convert.ToDecimal(dr["Profittotal"]);
            };

            foreach (DataRow dr in table.Rows)
            {
                salqty = Convert.ToDecimal(dr["sqty"]);
                profittotal = Convert.ToDecimal(dr["Profittotal"]);

                if (totalCount == 0)
                {
                    dr["XSSLBL"] = DBNull.Value;
                }
                else
                    dr["XSSLBL"] = Galbenia.Common.NumberUtils.Round( salqty / totalCount * 100, 2);

                if (profitTotalCount == 0)
                {
                    dr["XSJEBL"] = DBNull.Value;
                }
                else


                    dr["XSJEBL"] = Galbenia.Common.NumberUtils.Round(profittotal / profitTotalCount * 100, 2);
            };

            return table;

        }

        /// <summary>
        /// A new helper is built per query around the DbHelper supplied by the base class.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            USaleAnalyseForDetailDataSourceHelper helper = new USaleAnalyseForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class USaleAnalyseForDetailDataSourceHelper
    {
        /// <summary>
        /// Supplied by the data source and used for the one query.
        /// </summary>
        private DbHelper dbHelper;
        public USaleAnalyseForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Binds the filters as named parameters, calls FZSaleAnalyseListCS_BS and then merges
        /// supply figures into each row.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // An absent, null or empty ochildfullname is replaced with a fixed label before being
            // sent as SaleTraitname.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            string _ifstop;
            // ifstop must be present and boxed as a Boolean, since the cast gives no default; it
            // is sent as the string "1" or "0".
            Boolean ifstop = (Boolean)queryParams["ifstop"];
            if (ifstop)
            {
                _ifstop = "1";
            }
            else
            {
                _ifstop = "0";
            }

            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("szKtypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("szBtypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("ifstop", _ifstop);
            // otypeid1 to otypeid4 must be present, as ToString is called on them; an empty value
            // becomes -1, e.g. otypeid1 "" sends attrib1 -1.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            // For the parent ids the value replaced is "0" rather than empty: otypeParentId2 of
            // "0" sends Assist2TypeID -1, any other value passes through.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("Sizeid", queryParams["psrec"]);
            dbHelper.AddParameter("Colorid", queryParams["pcrec"]);
            dbHelper.AddParameter("Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("SaleTraitname", queryParams["ochildfullname"]);
            dbHelper.AddParameter("Dtypeid", queryParams["dtypeid"]);
            dbHelper.AddParameter("CustType", queryParams["oparenttypeid"]);
            dbHelper.AddParameter("branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("vchtype", queryParams["vchildtypeid"]);
            // The operator is the logged-in user, not a page parameter.
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            // A null or empty opid is sent as "0".
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
            DataTable result = dbHelper.ExecuteProcedure("FZSaleAnalyseListCS_BS");
            return FormatData(result);
        }


        /// <summary>
        /// Adds SupplyQty into qty and SupplyTotal into Total in place, e.g. qty 10 with SupplyQty
        /// 2 becomes 12, so the returned qty and Total include supply.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            foreach (DataRow dr in table.Rows)
            {
                dr["qty"] = Convert.ToDecimal(dr["qty"]) + Convert.ToDecimal(dr["SupplyQty"]);
                dr["Total"] = Convert.ToDecimal(dr["Total"]) + Convert.ToDecimal(dr["SupplyTotal"]);
            }
            return table;
        }

    }
}
