/*
 * Stock reports for goods. Each data source keeps the page parameters it receives at construction
 * in queryParams and reads them later in DoQuery, which runs a stored procedure and returns a
 * DataTable. QryComGoodsStockDetailDataSource calls FZComGoodsStock directly.
 * GoodsStockListService fills the page context and creates GoodsStockListDataSource, which can
 * first turn a barcode into id triples and then passes the parameters to
 * GoodsStockListDataSourceHelper. That helper rewrites the filter values in place, picks one of
 * four procedures and adds share columns. AllPowerChangeStatListService builds the change-report
 * page and clears its working tables, and its data source hands off to
 * AllPowerChangeStatListDataSourceHelper.
 */
namespace CarpaServer.Stock
{
    using System;
    using System.Collections;
    using System.Text;
    using Galbenia.Common;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System.Data;

    /// <summary>
    /// 库存状况表列表查询
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class QryComGoodsStockDetailDataSource : DressDbPagerDataSource
    {
        /// <summary>
        /// Uses AppUtils.ConnectionString, while the other data sources below use the logged-in
        /// user's AppUtils.UserInfo.ConnectionString. Maps the result columns used for style,
        /// colour, size and quantity, asks for subtotals of Qty and Total, and registers avgprice2
        /// as a price field paired with total.
        /// </summary>
        public QryComGoodsStockDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;

            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "qty";

            NeedSubtotalFields.Add("Qty");
            NeedSubtotalFields.Add("Total");


            AddPriceField("avgprice2", "total");
        }

        /// <summary>
        /// The Qty and Total names added here match the subtotal fields set in the constructor.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("Total");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {            

            // Only the presence of the _stat key is checked, not its value. Without it an empty
            // DataTable comes back at once and no procedure runs, so a page can open without
            // querying.
            if (queryParams.ContainsKey("_stat"))//初始化的时候不进行查询
            {
                // An empty group, attribute, size or colour value is sent as -1 instead of an
                // empty string. For example, groupid "" becomes -1 and groupid "12" is passed
                // through unchanged.
                dbHelper.AddParameter("PGroupId", (queryParams["groupid"].ToString() == "") ? -1 : queryParams["groupid"]);
                dbHelper.AddParameter("PtypeID", queryParams["ptypeid"].ToString());
                dbHelper.AddParameter("KtypeID", queryParams["ktypeid"].ToString());
                dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
                dbHelper.AddParameter("attrib1", (queryParams["otypeid1"].ToString() == "") ? -1 : queryParams["otypeid1"]);
                dbHelper.AddParameter("attrib2", (queryParams["otypeid2"].ToString() == "") ? -1 : queryParams["otypeid2"]);
                dbHelper.AddParameter("attrib3", (queryParams["otypeid3"].ToString() == "") ? -1 : queryParams["otypeid3"]);
                dbHelper.AddParameter("attrib4", (queryParams["otypeid4"].ToString() == "") ? -1 : queryParams["otypeid4"]);
                dbHelper.AddParameter("sizeID", (queryParams["psrec"].ToString() == "") ? -1 : queryParams["psrec"]);
                dbHelper.AddParameter("ColorID", (queryParams["pcrec"].ToString() == "") ? -1 : queryParams["pcrec"]);
                // The query mode is fixed at "dl" (quantity and amount), whatever the page
                // parameters say.
                dbHelper.AddParameter("cMode", "dl"); //指定查询模式为：数量 金额
                // The parent-type values use a different sentinel: "0" is rewritten to -1, while
                // an empty string is passed through as it is.
                dbHelper.AddParameter("attribTypeid1", (queryParams["otypeParentId1"].ToString() == "0") ? -1 : queryParams["otypeParentId1"]);
                dbHelper.AddParameter("attribTypeid2", (queryParams["otypeParentId2"].ToString() == "0") ? -1 : queryParams["otypeParentId2"]);
                dbHelper.AddParameter("attribTypeid3", (queryParams["otypeParentId3"].ToString() == "0") ? -1 : queryParams["otypeParentId3"]);
                dbHelper.AddParameter("attribTypeid4", (queryParams["otypeParentId4"].ToString() == "0") ? -1 : queryParams["otypeParentId4"]);
                DataTable tmpdata = dbHelper.ExecuteProcedure("FZComGoodsStock");
                // The cast unboxes the stored value, so Showzero must hold a real bool. A string
                // such as "true" would throw InvalidCastException.
                if ((bool)queryParams["Showzero"])
                {
                    return tmpdata;
                }
                else
                {
                    DataView dv = tmpdata.DefaultView;
                    // ToTable copies only the rows that pass the filter into a new table, so rows
                    // whose Qty is 0 never reach the pager.
                    dv.RowFilter = "Qty <> 0";
                    return dv.ToTable();
                }
            }
            else
                return new DataTable();

        }

    }


    /// <summary>
    /// 库存状况表--列表
    /// </summary>
    public class GoodsStockListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Every value put in Context here is read by the page by its key name, so renaming a
            // key breaks that page.
            Context["title"] = "库存状况表--列表";
            Context["StartDate"] = AppUtils.CheckMonthProcDate(); //取得启用日期
            Context["Enddate"] = AppUtils.GetCruDate();
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            
            // Keeps every price type from the R,S list except the one with id exactly "LSSJ1".
            // This comparison is case-sensitive, while the retail-total check below upper-cases
            // the id first.
            var priceList = AppUtils.GetPriceList("R,S", false, "");          
            IHashObjectList ls = new HashObjectList();//过滤掉零售价2列
            foreach (IHashObject p1 in priceList)
            {
                if (p1.GetValue<string>("id") != "LSSJ1")
                    ls.Add(p1);
            }
            Context["pricetypes"] = ls;

            Context["GoodsStockListDataSource"] = new GoodsStockListDataSource(PageParams);
            Context["obj"] = PageParams;
            Context["enablePrint"] = UserLimit.KCZKB_DY;
            // Gives an empty string when the user has the cost-view permission, otherwise the mask
            // "****".
            Context["ReplaceText"] = (UserLimit.KCZKB_CBCK == true) ? "" : "****";
            #region 隐藏零售合计
            bool showRetaiPrice = false;
            // ShowRetailTotal follows the same convention as ReplaceText: an empty string when any
            // price type's upper-cased id is LSSJ1, and "****" when none is.
            if (priceList.Count > 0)
            {
                foreach (IHashObject o in priceList)
                {
                    if (o["id"].ToString().ToUpper() == "LSSJ1")//如果报表中有零售一价，才显示零售合计字段
                    {
                        showRetaiPrice = true;
                        break;
                    }
                }
            }
            Context["ShowRetailTotal"] = showRetaiPrice ? "" : "****";
            #endregion
            // For a franchise operator the branch selector is disabled and the order column is
            // hidden. Other users get both.
            bool IsJmUser = AppUtils.UserInfo.IsJmOperator; //当前用户是否是加盟商
            Context["BranchIsEnabled"] = !IsJmUser; //当前用户是加盟商时，就将当前部门默认为所属部门
            Context["ShowDD"] = !IsJmUser; //当前用户是加盟商时，不显示订单列          
            Context["IsMutiUnitMode"] = IsMutiUnitMode();
        }

        /// <summary>
        /// Opens its own DbHelper rather than sharing one with the data source. It reads the
        /// goodsInputStyle setting from SysData and treats only the integer 1 as multi-unit mode,
        /// so any other value means single unit.
        /// </summary>
        private bool IsMutiUnitMode() //是否是多单位模式
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                return (db.ExecuteIntSQL(sql) == 1);
            }
        }
    }

    /// <summary>
    /// 库存状况表--列表
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class GoodsStockListDataSource : XWDbPagerDataSource
    {
        public GoodsStockListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// When a barcode is given, it is resolved to goods ids before the main query runs.
        /// Otherwise the helper receives the parameters unchanged.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {   
            #region 条码过滤处理
            //传入条码查询获取条码列表
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("ptypebar","")))
            {
                // Stopped goods are always included (bDisplayStop = 1). isunique defaults to false
                // when absent.
                dbHelper.AddParameter("BarCode", queryParams.GetValue<string>("ptypebar", ""));
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("IsUnique", queryParams.GetValue<bool>("isunique",false));
                dbHelper.AddParameter("bDisplayStop", 1);
                IList data = AppUtils.ConvertDataTableToList(dbHelper.ExecuteProcedure("FN_FZGetPtypeFromBar"));
                StringBuilder sb = new StringBuilder();
                foreach (IHashObject o in data)
                {
                    // Each matched row becomes a "ptypeid,colorid,sizeid;" triple, and a missing
                    // colour or size id becomes "0". For example, rows (P1, 3, 5) and (P2, no
                    // colour, no size) give "P1,3,5;P2,0,0;".
                    sb.Append(String.Format("{0},{1},{2};", o.GetValue<string>("ptypeid", ""), o.GetValue<string>("colorid", "0"), o.GetValue<string>("sizeid", "0")));
                }
                string idlist = sb.ToString();
                // If the barcode matches nothing, an empty table is returned and the stock
                // procedure is never called.
                if (string.IsNullOrEmpty(idlist))
                    return new DataTable();
                // Overwrites the barcode in the shared queryParams with the id list, so the helper
                // sends the triples, not the scanned text, as @ptypeBarcode.
                queryParams["ptypebar"] = idlist;
            }
            #endregion
            GoodsStockListDataSourceHelper helper = new GoodsStockListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        /// <summary>
        /// qty and Total come from the procedure result. GetResultDataTable fills blanks in them
        /// and in RetailTotal with 0 before summing.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("RetailTotal");
            items.Add("unit2qty");
            items.Add("PriceTotal");
        }
    }
    /// <summary>
    /// 库存状况表
    /// </summary>
    public class GoodsStockListDataSourceHelper
    {
        /// <summary>
        /// Belongs to the calling data source, which created it and passed it in. The helper only
        /// adds parameters to it and runs procedures on it.
        /// </summary>
        private DbHelper dbHelper;
        public GoodsStockListDataSourceHelper(DbHelper dbHelper) 
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Mutates the caller's queryParams: blank attribute ids become -1, parent ids of "0"
        /// become -1, and OperatorId is added. A second run leaves those values as they are,
        /// because "-1" is neither "" nor "0".
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Always 0 and sent as @Order.
            int calcAuto = 0;
            // Only @szParID gets the "00000" replacement for an empty goods id. @szPtypeID still
            // receives the raw value.
            string ptypeid = (queryParams["ptypeid"].ToString() == "") ? "00000" : queryParams["ptypeid"].ToString();   //ptypeid
            
            // Despite its name, this holds the inverse of ContainStop and is sent as @Stop.
            // ContainStop true gives 0 and false gives 1. The real Showzero flag is read
            // separately below.
            int Showzero = Convert.ToInt32(!(bool)queryParams["ContainStop"]);
            queryParams["otypeid1"] = (queryParams["otypeid1"].ToString() == "") ? -1 : queryParams["otypeid1"];
            queryParams["otypeid2"] = (queryParams["otypeid2"].ToString() == "") ? -1 : queryParams["otypeid2"];
            queryParams["otypeid3"] = (queryParams["otypeid3"].ToString() == "") ? -1 : queryParams["otypeid3"];
            queryParams["otypeid4"] = (queryParams["otypeid4"].ToString() == "") ? -1 : queryParams["otypeid4"];
            queryParams["otypeid5"] = (queryParams["otypeid5"].ToString() == "") ? -1 : queryParams["otypeid5"];
            queryParams["otypeid6"] = (queryParams["otypeid6"].ToString() == "") ? -1 : queryParams["otypeid6"];
            queryParams["otypeid7"] = (queryParams["otypeid7"].ToString() == "") ? -1 : queryParams["otypeid7"];
            queryParams["otypeid8"] = (queryParams["otypeid8"].ToString() == "") ? -1 : queryParams["otypeid8"];
            queryParams["otypeParentId1"] = (queryParams["otypeParentId1"].ToString() == "0") ? -1 : queryParams["otypeParentId1"];
            queryParams["otypeParentId2"] = (queryParams["otypeParentId2"].ToString() == "0") ? -1 : queryParams["otypeParentId2"];
            queryParams["otypeParentId3"] = (queryParams["otypeParentId3"].ToString() == "0") ? -1 : queryParams["otypeParentId3"];
            queryParams["otypeParentId4"] = (queryParams["otypeParentId4"].ToString() == "0") ? -1 : queryParams["otypeParentId4"];
            queryParams["otypeParentId5"] = (queryParams["otypeParentId5"].ToString() == "0") ? -1 : queryParams["otypeParentId5"];
            queryParams["otypeParentId6"] = (queryParams["otypeParentId6"].ToString() == "0") ? -1 : queryParams["otypeParentId6"];
            queryParams["otypeParentId7"] = (queryParams["otypeParentId7"].ToString() == "0") ? -1 : queryParams["otypeParentId7"];
            queryParams["otypeParentId8"] = (queryParams["otypeParentId8"].ToString() == "0") ? -1 : queryParams["otypeParentId8"];
            queryParams["OperatorId"] = AppUtils.UserInfo.UserID;

            dbHelper.AddParameter("@szParID", ptypeid);
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@szPtypeID", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@attrib1", queryParams["otypeid1"]);
            dbHelper.AddParameter("@attrib2", queryParams["otypeid2"]);
            dbHelper.AddParameter("@attrib3", queryParams["otypeid3"]);
            dbHelper.AddParameter("@attrib4", queryParams["otypeid4"]);
            // Main, Join, Substitute, Commission and iflist are fixed values the page cannot
            // change.
            dbHelper.AddParameter("@Main", 1);
            dbHelper.AddParameter("@Join", 0);
            dbHelper.AddParameter("@Substitute", 0);
            dbHelper.AddParameter("@Commission", 0);
            dbHelper.AddParameter("@Order", calcAuto);
            dbHelper.AddParameter("@Stop", Showzero);
            dbHelper.AddParameter("@iflist", 1);
            dbHelper.AddParameter("@PriceMode", queryParams["pricetypeid"]);
            dbHelper.AddParameter("@attrib5", queryParams["otypeid5"]);
            dbHelper.AddParameter("@attrib6", queryParams["otypeid6"]);
            dbHelper.AddParameter("@attrib7", queryParams["otypeid7"]);
            dbHelper.AddParameter("@attrib8", queryParams["otypeid8"]);
            dbHelper.AddParameter("@attribTypeid1", queryParams["otypeParentId1"]);
            dbHelper.AddParameter("@attribTypeid2", queryParams["otypeParentId2"]);
            dbHelper.AddParameter("@attribTypeid3", queryParams["otypeParentId3"]);
            dbHelper.AddParameter("@attribTypeid4", queryParams["otypeParentId4"]);
            dbHelper.AddParameter("@attribTypeid5", queryParams["otypeParentId5"]);
            dbHelper.AddParameter("@attribTypeid6", queryParams["otypeParentId6"]);
            dbHelper.AddParameter("@attribTypeid7", queryParams["otypeParentId7"]);
            dbHelper.AddParameter("@attribTypeid8", queryParams["otypeParentId8"]);
            dbHelper.AddParameter("@OperatorId", queryParams["OperatorId"]);
            dbHelper.AddParameter("@ptypeBarcode", queryParams.GetValue<string>("ptypebar", ""));
            
            // The procedure is chosen from two flags: Showzero picks the ...DispZero variants, and
            // an ishistory of exactly "1" picks the ...His variants. That gives four procedures in
            // all.
            if((bool)queryParams["Showzero"])//如果需要显示零库存
            {
                if (queryParams.GetValue<string>("ishistory","") == "1")
                {
                    // @DateBegin is added only for the history procedures. When historydate is
                    // missing, today's date in yyyy-MM-dd form is used.
                    dbHelper.AddParameter("@DateBegin", queryParams.GetValue<string>("historydate", DateTime.Now.ToString("yyyy-MM-dd")));
                    return GetResultDataTable(dbHelper.ExecuteProcedure("FzDispGoodsStockDispZeroHis"));
                }
                else
                    return GetResultDataTable(dbHelper.ExecuteProcedure("FzDispGoodsStockDispZero"));
            }
            else
            {
                if (queryParams.GetValue<string>("ishistory", "") == "1")
                {
                    dbHelper.AddParameter("@DateBegin", queryParams.GetValue<string>("historydate", DateTime.Now.ToString("yyyy-MM-dd")));
                    return GetResultDataTable(dbHelper.ExecuteProcedure("FzDispGoodsStockHis"));
                }
                else
                    return GetResultDataTable(dbHelper.ExecuteProcedure("FzDispGoodsStock"));
            }            
        }

        /// <summary>
        /// 合计数量
        /// 计算库存比率 
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            decimal group = 0;
            dt.Columns.Add("kcbl", typeof(decimal));
            dt.Columns.Add("numsum", typeof(decimal));
            foreach (DataRow dr in dt.Rows)
            {
                // DBNull.ToString() returns "", so a null qty or Total is stored as 0 before it is
                // summed.
                if (dr["qty"].ToString() == "")
                    dr["qty"] = 0;
                if (dr["Total"].ToString() == "")
                    dr["Total"] = 0;
                // The first pass only builds the grand total of quantities. The second pass needs
                // that total to work out each row's share.
                group += Convert.ToDecimal(dr["qty"]);
            }
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["RetailTotal"].ToString() == "")
                    dr["RetailTotal"] = 0;
                // kcbl is the row's share of total quantity as a percentage, rounded to 2 places.
                // For example, quantities 1, 1 and 1 give a total of 3 and 33.33 for each row.
                // When the total is 0, every row gets 0 rather than dividing by zero.
                dr["kcbl"] = (group == 0) ? 0 : NumberUtils.Round((Convert.ToDecimal(dr["qty"]) / group) * 100, 2);
                // numsum is a decimal copy of qty, taken after any blank qty has been turned into
                // 0.
                dr["numsum"] = Convert.ToDecimal(dr["qty"]);
            }
            return dt;
        }
    }

    /// <summary>
    /// 全能进销存变动表 page
    /// </summary>
    public class AllPowerChangeStatListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The same page parameters are both exposed as obj and stored in the data source.
            Context["title"] = "全能进销存变动表--列表";
            Context["obj"] = PageParams;
            Context["AllPowerChangeStatListDataSource"] = new AllPowerChangeStatListDataSource(PageParams);
            Context["enablePrint"] = UserLimit.QNJXCBDB_DY;
            // Gives an empty string when the user has the cost-view permission, otherwise the mask
            // "****".
            Context["ReplaceText"] = (UserLimit.QNJXCBDB_CBCK == true) ? "" : "****";
            #region 判断是否显示零售合计一列
            // Unlike the stock list, ShowRetail is stored as a bool, not as an empty-or-mask
            // string.
            var priceList = AppUtils.GetPriceList("R,S", false, "");
            bool showRetaiPrice = false;
            if (priceList.Count > 0)
            {
                foreach (IHashObject o in priceList)
                {
                    if (o["id"].ToString().ToUpper() == "LSSJ1")//如果报表中有零售一价，才显示零售合计字段
                    {
                        showRetaiPrice = true;
                        break;
                    }
                }
            }
            Context["ShowRetail"] = showRetaiPrice;
            #endregion
        }

        /// <summary>
        /// 清空临时数据方法
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public bool TruncateData()
        {
            bool flag = true;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The transaction is opened before the try block, so a failure in BeginTransaction
                // itself is not caught and throws to the caller instead of returning false.
                dbHelper.BeginTransaction();
                string text = "DELETE TableForAllJXC;UPDATE QueryVchcodeRec SET subvalue = 0;";
                try
                {
                    dbHelper.ExecuteNonQuerySQL(text);
                    dbHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    // The exception is swallowed. Callers only see false and never get the error
                    // details.
                    dbHelper.RollbackTransaction();
                    flag = false;
                }
                // Returning from inside the using block still disposes the DbHelper after the
                // commit or rollback.
                return flag;
            }
        }
    }

    /// <summary>
    /// The data source for the full inventory change report. It keeps the page parameters and hands
    /// all query work to AllPowerChangeStatListDataSourceHelper on the pager's DbHelper.
    /// </summary>
    [Serializable]
    [DelayQuery]
    //定义全能进销存变动表的数据集
    public class AllPowerChangeStatListDataSource : XWDbPagerDataSource
    {
        public AllPowerChangeStatListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            AllPowerChangeStatListDataSourceHelper helper = new AllPowerChangeStatListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Most columns come in threes per numeric code: quantity (QTYnnn), amount (TOTALnnn) and
        /// retail amount (RetailTOTALnnn).
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("QTY301");
            items.Add("TOTAL301");
            items.Add("RetailTOTAL301");
            items.Add("QTY101");
            items.Add("TOTAL101");
            items.Add("RetailTOTAL101");
            items.Add("QTY102");
            items.Add("TOTAL102");
            items.Add("RetailTOTAL102");
            items.Add("QTY103");
            items.Add("TOTAL103");
            items.Add("RetailTOTAL103");
            items.Add("QTY104");
            items.Add("TOTAL104");
            items.Add("RetailTOTAL104");
            items.Add("QTY105");
            items.Add("TOTAL105");
            items.Add("RetailTOTAL105");
            items.Add("QTY106");
            items.Add("TOTAL106");
            items.Add("RetailTOTAL106");
            items.Add("QTY107");
            items.Add("TOTAL107");
            items.Add("RetailTOTAL107");
            items.Add("QTY108");
            items.Add("TOTAL108");
            items.Add("RetailTOTAL108");
            items.Add("QTY109");
            items.Add("TOTAL109");
            items.Add("RetailTOTAL109");
            items.Add("QTY112");
            items.Add("TOTAL112");
            items.Add("RetailTOTAL112");
            items.Add("QTY113");
            items.Add("TOTAL113");
            items.Add("RetailTOTAL113");
            items.Add("QTY115");
            items.Add("TOTAL115");
            items.Add("RetailTOTAL115");
            items.Add("QTY116");
            items.Add("TOTAL116");
            items.Add("RetailTOTAL116");
            items.Add("QTY121");
            items.Add("TOTAL121");
            items.Add("RetailTOTAL121");
            // The inbound totals follow their own naming: RKHJSL for quantity, and TOTAL and
            // RetailTOTAL prefixes on RKHJ for the amounts.
            items.Add("RKHJSL");
            items.Add("TOTALRKHJ");
            items.Add("RetailTOTALRKHJ");

            items.Add("QTY201");
            items.Add("TOTAL201");
            items.Add("RetailTOTAL201");
            items.Add("QTY202");
            items.Add("TOTAL202");
            items.Add("RetailTOTAL202");
            items.Add("QTY203");
            items.Add("TOTAL203");
            items.Add("RetailTOTAL203");
            items.Add("QTY204");
            items.Add("TOTAL204");
            items.Add("RetailTOTAL204");
            items.Add("QTY205");
            items.Add("TOTAL205");
            items.Add("RetailTOTAL205");
            items.Add("QTY206");
            items.Add("TOTAL206");
            items.Add("RetailTOTAL206");
            items.Add("QTY207");
            items.Add("TOTAL207");
            items.Add("RetailTOTAL207");
            items.Add("QTY208");
            items.Add("TOTAL208");
            items.Add("RetailTOTAL208");
            items.Add("QTY209");
            items.Add("TOTAL209");
            items.Add("RetailTOTAL209");
            items.Add("QTY212");
            items.Add("TOTAL212");
            items.Add("RetailTOTAL212");
            items.Add("QTY213");
            items.Add("TOTAL213");
            items.Add("RetailTOTAL213");
            items.Add("QTY215");
            items.Add("TOTAL215");
            items.Add("RetailTOTAL215");
            items.Add("QTY216");
            items.Add("TOTAL216");
            items.Add("RetailTOTAL216");
            items.Add("QTY221");
            items.Add("TOTAL221");
            items.Add("RetailTOTAL221");
            items.Add("QTY118");
            items.Add("TOTAL118");
            items.Add("RetailTOTAL118");
            items.Add("QTY218");
            items.Add("TOTAL218");
            items.Add("RetailTOTAL218");
            // The outbound totals follow the same pattern with CKHJ.
            items.Add("CKHJSL");
            items.Add("TOTALCKHJ");
            items.Add("RetailTOTALCKHJ");
            items.Add("QTY401");
            items.Add("TOTAL401");
            items.Add("RetailTOTAL401");
            // Code 401 also has a second set of three columns, named with a "new" prefix.
            items.Add("newQTY401");
            items.Add("newTOTAL401");
            items.Add("newRetailTOTAL401");
        }
    }
}
