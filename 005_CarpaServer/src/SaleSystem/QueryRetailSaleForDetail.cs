/*
 * Backs two retail sales reports. For the detail report, the service copies known page parameters
 * into display info with empty-string defaults and default dates. Its data source is set up with
 * id columns, quantity-expansion pairs and subtotal fields, and hands the raw page parameters to a
 * helper that runs FZQueryRetailSaleListCS_BS only when a _stat key is present. For the by-date
 * report, a similar service and a plain pager data source feed a helper that binds nine named
 * parameters and runs FZQueryRetailDateSaleDetail with a fixed type code. Both pages also put
 * permission-driven print flags and asterisk masks into the context.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// UQueryRetailSaleForDetailService 的摘要说明
    /// </summary>
    public class UQueryRetailSaleForDetailService : PageService
    {
        /// <summary>
        /// Dates fall back to AppUtils.CheckMonthProcDate and AppUtils.GetCruDate when the key is
        /// absent or null. Every other info field falls back to an empty string, so the page never
        /// receives null for these keys.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string szStartDate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString()
                : AppUtils.CheckMonthProcDate();

            string szEndDate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString()
                : AppUtils.GetCruDate();

            IHashObject info = new HashObject();
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            info["startdate"] = szStartDate;
            info["enddate"] = szEndDate;
            info["oparenttypeid"] = PageParams.ContainsKey("oparenttypeid") && PageParams["oparenttypeid"] != null ? PageParams["oparenttypeid"].ToString() : "";
            info["oparentfullname"] = PageParams.ContainsKey("oparentfullname") && PageParams["oparentfullname"] != null ? PageParams["oparentfullname"].ToString() : "";
            info["ochildtypeid"] = PageParams.ContainsKey("ochildtypeid") && PageParams["ochildtypeid"] != null ? PageParams["ochildtypeid"].ToString() : "";
            info["ochildfullname"] = PageParams.ContainsKey("ochildfullname") && PageParams["ochildfullname"] != null ? PageParams["ochildfullname"].ToString() : "";

            info["ifstop"] = PageParams.ContainsKey("ifstop") && PageParams["ifstop"] != null ? PageParams["ifstop"].ToString() : "";
            info["ifxiaopiao"] = PageParams.ContainsKey("ifxiaopiao") && PageParams["ifxiaopiao"] != null ? PageParams["ifxiaopiao"].ToString() : "";
            info["ifdraft"] = PageParams.ContainsKey("ifdraft") && PageParams["ifdraft"] != null ? PageParams["ifdraft"].ToString() : "";

            this.Context["info"] = info;
            this.Context["AssisttypeList"] = AppUtils.GetAssisttype();

            // The data source gets PageParams, not info, so the defaulted dates and empty strings
            // above affect only the display; the helper reads whatever the raw hash holds.
            this.Context["UQueryRetailSaleForDetailDataSource"] = new UQueryRetailSaleForDetailDataSource(PageParams);
            // Empty when the user holds SJQX_LSJ, otherwise an asterisk mask that the page shows
            // instead of the value.
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            this.Context["PrintEnable"] = UserLimit.LSXSTJ_DY;
        }
    }
    #region 零售销售明细

    /// <summary>
    /// UQueryRetailSaleForDetailDataSource 的摘要说明
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UQueryRetailSaleForDetailDataSource : DressDbPagerDataSource
    {
        /// <summary>
        /// FieldSettings tells the DressDbPagerDataSource base which result columns to use as
        /// PtypeIdField, ColorIdField and SizeIdField. Each AddQtyField call pairs a quantity
        /// column with an ...Expand name.
        /// </summary>
        public UQueryRetailSaleForDetailDataSource(IHashObject pageParams): base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            AddQtyField("qty", "qtyExpand");
            AddQtyField("tqty", "tqtyExpand");
            AddQtyField("sqty", "sqtyExpand");
            // Seven fields get subtotals; tqty and sqty are summary items in AddSummaryItems but
            // are not in this list.
            NeedSubtotalFields.Add("qty");
            NeedSubtotalFields.Add("s_tax_total");
            NeedSubtotalFields.Add("t_tax_total");
            NeedSubtotalFields.Add("sx_tax_total");
            NeedSubtotalFields.Add("retailtotal");
            NeedSubtotalFields.Add("deducttotal");
            NeedSubtotalFields.Add("taxtotal");
        }

        /// <summary>
        /// Each query builds a new helper around the DbHelper the base supplies and passes it the
        /// shared queryParams hash.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryRetailSaleForDetailDataSourceHelper helper = new UQueryRetailSaleForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("s_tax_total");
            items.Add("tqty");
            items.Add("t_tax_total");
            items.Add("sqty");
            items.Add("sx_tax_total");
            items.Add("retailtotal");
            items.Add("deducttotal");
            items.Add("taxtotal");
        }
    }
    #endregion

    #region 零售销售明细

    /// <summary>
    /// UQueryRetailSaleForDetailDataSourceHelper 的摘要说明
    /// </summary>
    public class UQueryRetailSaleForDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQueryRetailSaleForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <param name="queryParams">_stat 访问或下载模式， startdate 开始日期 ， enddate 结束日期,ifstop 是否停用，otypeid 属性分类 </param>

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Without a _stat key nothing is bound and an empty DataTable with no columns is
            // returned, so the procedure runs only for requests that carry that key.
            if (queryParams.ContainsKey("_stat"))
            {
                // A missing, null or empty ochildfullname is replaced with the fixed default label
                // before it is bound as @SaleTraitName. The write goes into queryParams, the same
                // hash the data source holds.
                if (!queryParams.ContainsKey("ochildfullname"))
                {
                    queryParams["ochildfullname"] = "全部";
                }
                else {
                    if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                    {
                        queryParams["ochildfullname"] = "全部"; 
                    }
                }

                string ifstop;
                // ifstop must hold a boxed bool. Unboxing a null throws NullReferenceException,
                // and a string, such as the empty string Initialize stores in info for this key,
                // throws InvalidCastException. true is sent as "1" and false as "0".
                bool isFstop = (bool)queryParams["ifstop"];
                if (isFstop) {
                    ifstop = "1";
                } else {
                    ifstop = "0";
                }

                // The ptypeid, ktypeid, btypeid and date values are bound exactly as found in the
                // hash, with none of the defaults Initialize showed on the page.
                dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"]);


               
                dbHelper.AddParameter("szKtypeid", queryParams["ktypeid"]);

                dbHelper.AddParameter("szBtypeid", queryParams["btypeid"]);
             
                dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
                
                dbHelper.AddParameter("szEndData", queryParams["enddate"]);

                dbHelper.AddParameter("ifstop", ifstop);

                // Each attribute filter maps an empty otypeidN to -1 and passes any other value
                // unchanged: otypeid1 "" binds -1, and "12" binds "12". ToString is called first,
                // so all four keys must hold non-null values.
                dbHelper.AddParameter("attrib1", (queryParams["otypeid1"].ToString() == ""? -1 : queryParams["otypeid1"]));

                dbHelper.AddParameter("attrib2", (queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]));

                dbHelper.AddParameter("attrib3", (queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]));

                dbHelper.AddParameter("attrib4", (queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]));

               
                // Here the sentinel is "0" rather than empty: otypeParentId1 "0" binds -1, while
                // "" is passed through as an empty string. These four keys must also be present
                // and non-null.
                dbHelper.AddParameter("Assist1TypeID", (queryParams["otypeParentId1"].ToString() == "0"? -1: queryParams["otypeParentId1"]));
               
                dbHelper.AddParameter("Assist2TypeID", (queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]));
               
                dbHelper.AddParameter("Assist3TypeID", (queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]));
               
                dbHelper.AddParameter("Assist4TypeID", (queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]));
                
                // psrec and pcrec go to Sizeid and Colorid as they are, with no sentinel mapping.
                dbHelper.AddParameter("Sizeid",  queryParams["psrec"]);
                
                dbHelper.AddParameter("Colorid", queryParams["pcrec"]);

                dbHelper.AddParameter("@SaleTraitName",queryParams["ochildfullname"]);

                dbHelper.AddParameter("@branchid ", queryParams["ctypeid"]);
                
                // The operator id comes from the signed-in user, not from the request hash.
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

                // ifxiaopiao and ifdraft are bound as the raw hash values; unlike ifstop, they are
                // not converted to "1" or "0".
                dbHelper.AddParameter("@ifxiaopiao", queryParams["ifxiaopiao"]);

                dbHelper.AddParameter("@ifdraft", queryParams["ifdraft"]);


                DataTable dataTable = dbHelper.ExecuteProcedure("FZQueryRetailSaleListCS_BS");

                return dataTable;
            }
            return new DataTable();
        }

    }
    #endregion


    /// <summary>
    /// UQueryRetailDateSaleForLineService 的摘要说明
    /// </summary>
    public class UQueryRetailDateSaleForLineService : PageService
    {
        /// <summary>
        /// Fills display info the same way as the detail service. Absent or null keys become empty
        /// strings, and the dates default to AppUtils.CheckMonthProcDate and AppUtils.GetCruDate.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string szStartDate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString()
                : AppUtils.CheckMonthProcDate();

            string szEndDate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString()
                : AppUtils.GetCruDate();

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
            info["startdate"] = szStartDate;
            info["enddate"] = szEndDate;

            this.Context["info"] = info;

            // As in the detail report, the data source receives the raw PageParams, so the
            // defaults above do not reach the query.
            this.Context["UQueryRetailDateSaleForLineDataSource"] = new UQueryRetailDateSaleForLineDataSource(PageParams);


            // Three separate permission checks drive the context. LSRXSTJ_CBCK picks the
            // ReplaceText mask, LSRXSTJ_DY sets the print flag, and SJQX_LSJ sets the same
            // ShowRetail mask the detail page uses.
            this.Context["ReplaceText"] = UserLimit.LSRXSTJ_CBCK ? "" : "****";
            this.Context["enablePrint"] = UserLimit.LSRXSTJ_DY;
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }
    }

    /// <summary>
    /// UQueryRetailDateSaleForLineDataSource 的摘要说明
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UQueryRetailDateSaleForLineDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Unlike the detail data source, this one sets no field settings or subtotal fields and
        /// blanks no parameters.
        /// </summary>
        public UQueryRetailDateSaleForLineDataSource(IHashObject pageParams): base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryRetailDateSaleForLineDataSourceHelper helper = new UQueryRetailDateSaleForLineDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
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
    #region 零售销售明细

    /// <summary>
    /// UQueryRetailDateSaleForLineDataSourceHelper 的摘要说明
    /// </summary>
    public class UQueryRetailDateSaleForLineDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQueryRetailDateSaleForLineDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Unlike the detail helper there is no _stat gate: every call binds the nine parameters
        /// and runs the procedure. The empty table created first is replaced by the procedure's
        /// result.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dataTable = new DataTable();

            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);

            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);

            dbHelper.AddParameter("@Ktypeid", queryParams["ktypeid"]);

            dbHelper.AddParameter("@Btypeid", queryParams["btypeid"]);

            dbHelper.AddParameter("@szStartDate", queryParams["startdate"]);

            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);

            // The type is fixed to L for this report and is not taken from the request.
            dbHelper.AddParameter("@type", "L");

            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);

            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            dataTable = dbHelper.ExecuteProcedure("FZQueryRetailDateSaleDetail");

            return dataTable;
        }

    }
    #endregion


}
