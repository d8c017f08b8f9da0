/*
 * Sets up and runs a paged sales statistics detail report, whose variant (B, P, K, S, E, BR, D, A)
 * comes from the "inputType" page parameter. Initialize sets the report name, grid configuration
 * id, column visibility, red-reversal button text and default bill-type filter. It also sets the
 * caption and masking of the price columns from "priceMode". doLoading sets the configuration id
 * again from the same inputType and "urltype" pair. Export and print rights are looked up per
 * inputType. Toolbar handlers pass bill viewing, filtering, row tips and row colouring to traveler
 * helpers, and bill-type filtering goes through the Stat instance created in Initialize.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Net;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 统计明细表
    /// </summary>
    public class StatTypeDetailBaseAction : ReportBasePager<StatTypeDetailBaseForm, StatTypeDetailBaseServiceProxy>
    {
        /// <summary>
        /// Created in Initialize and used by doBillType, so Initialize must run before the
        /// bill-type button is used.
        /// </summary>
        private Stat statClient;

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            statClient = new Stat();

            // A "urltype" of "sellback" switches the B and P variants to their return-specific
            // grid configurations.
            string urltype = PageParams.GetValue<string>("urltype", "");

            string reportName = string.Empty;
            // The stypeid column is shown only when SysData.IfSType is set.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;


            String inputType = PageParams.GetValue<String>("inputType", "");
            // An inputType outside the listed cases leaves reportName empty and ConfigID
            // unchanged, so the title and labels come out blank.
            switch (inputType)
            {
                case "B":
                    reportName = "客户销售统计明细表";

                    // For the customer variant, the dealbtypeid column displays user code and full
                    // name, and two extra columns are made visible.
                    XWBaseInfoColumn column1 = (XWBaseInfoColumn)Form.grid.Columns["dealbtypeid"];
                    column1.DisplayFields = "usercode,fullname";
                    Form.grid.Columns["producedata"].IsVisible = true;
                    Form.grid.Columns["customassist"].IsVisible = true;
                    // For example, inputType "B" with urltype "sellback" gives ConfigID 7, and any
                    // other urltype gives 1; doLoading maps the same pair to the same ids.
                    if (urltype == "sellback")
                    {
                        Form.grid.ConfigID = 7;
                    }
                    else
                    {
                        Form.grid.ConfigID = 1;
                    }
                    break;
                case "P":
                    reportName = "商品销售统计明细表";
                    if (urltype == "sellback")
                    {
                        Form.grid.ConfigID = 8;
                    }
                    else
                    {
                        Form.grid.ConfigID = 2;
                    }

                    Form.grid.Columns["customassist"].IsVisible = true;
                    break;
                case "K":
                    reportName = "仓库销售统计明细表";
                    Form.grid.ConfigID = 3;
                    break;
                case "S":
                    reportName = "业务员销售统计明细表";
                    Form.grid.ConfigID = 9;
                    // The S variant hides nbrcqty and relabels the checkename column's caption.
                    Form.grid.Columns["nbrcqty"].IsVisible = false;
                    ((TextColumn)(Form.grid.Columns["checkename"] as TextColumn)).Caption = "业务员名称";
                    break;
                case "E":
                    reportName = "职员销售统计明细表";
                    Form.grid.ConfigID = 4;
                    break;
                case "BR":
                    reportName = "业务员统计明细表";
                    // BR shares ConfigID 4 with E but gets its own report name.
                    Form.grid.ConfigID = 4;
                    break;
                case "D":
                    reportName = "部门销售统计明细表";
                    Form.grid.ConfigID = 5;
                    break;
                case "A":
                    reportName = "地区销售统计明细表";
                    Form.grid.ConfigID = 6;
                    break;
            }

            Form.tReport.ReportName = reportName;
            Form.Title = reportName;
            Form.lblReport.Text = reportName;
            // Start and end dates are shown as passed in the page parameters, joined inside
            // parentheses.
            Form.lblData.Text = "(" + PageParams.GetValue<string>("startdate") + "至" + PageParams.GetValue<string>("enddate") + ")";

            // The caption offers the action of the next click: chkRed "0" gives the show-reversed
            // caption, and any other value, missing included, gives the hide caption; doRed keeps
            // the same pairing.
            Form.btnRed.Text = PageParams.GetValue<string>("chkRed", "") == "0" ? "显示红冲单据" : "不显示红冲单据";

            // An empty or missing billType falls back to a fixed default list of bill type codes.
            Form.billType.Value = PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160,215" : PageParams.GetValue<string>("billType");

            int inquiryPriceModeType = 0;
            // priceMode is used only when the key is present; an absent key gives "0", while a
            // present but empty value stays empty until it is normalised further down.
            if (PageParams.ContainsKey("priceMode")) inquiryPriceModeType = 1;
            string priceModeID = string.Empty;
            if (inquiryPriceModeType == 1)
            {
                priceModeID = PageParams.GetValue<String>("priceMode", string.Empty);
            }
            else
            {
                priceModeID = "0";
            }

            // This check runs before the empty value is normalised below. An empty priceMode
            // therefore gets the "0" caption and is masked the same way. Only modes "0" and "5" are
            // masked with "****" for users without the cost-price right.
            string repClosed = string.IsNullOrEmpty(priceModeID) || priceModeID == "0" || priceModeID == "5" ? Limit.LIMIT_CHECKCOSTPRICE ? "" : "****" : "";

            // A present but empty priceMode becomes "0" here, so it reaches the cost-price case of
            // the switch.
            if (string.IsNullOrEmpty(priceModeID)) priceModeID = "0";
            if (priceModeID == "") priceModeID = "0";

            string priceColumnName = "";
            string amountColumnName = "";
            // Cases "1" to "10" take the preset sale price names, "11" to "15" the preset buy
            // price names, and "16" to "19" the top sale, low sale, retail and top buy names from
            // ServerContext. The amount caption is the price caption followed by 金额; for example,
            // mode "3" gives preSalePrice3ShowName and that name plus 金额. Any other mode leaves
            // both captions empty.
            switch (priceModeID)
            {
                case "0":
                    priceColumnName = "成本单价";
                    amountColumnName = "成本金额";
                    break;
                case "1":
                    priceColumnName = ServerContext["preSalePrice1ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice1ShowName"].ToString() + "金额";
                    break;
                case "2":
                    priceColumnName = ServerContext["preSalePrice2ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice2ShowName"].ToString() + "金额";
                    break;
                case "3":
                    priceColumnName = ServerContext["preSalePrice3ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice3ShowName"].ToString() + "金额";
                    break;
                case "4":
                    priceColumnName = ServerContext["preSalePrice4ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice4ShowName"].ToString() + "金额";
                    break;
                case "5":
                    priceColumnName = ServerContext["preSalePrice5ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice5ShowName"].ToString() + "金额";
                    break;
                case "6":
                    priceColumnName = ServerContext["preSalePrice6ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice6ShowName"].ToString() + "金额";
                    break;
                case "7":
                    priceColumnName = ServerContext["preSalePrice7ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice7ShowName"].ToString() + "金额";
                    break;
                case "8":
                    priceColumnName = ServerContext["preSalePrice8ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice8ShowName"].ToString() + "金额";
                    break;
                case "9":
                    priceColumnName = ServerContext["preSalePrice9ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice9ShowName"].ToString() + "金额";
                    break;
                case "10":
                    priceColumnName = ServerContext["preSalePrice10ShowName"].ToString();
                    amountColumnName = ServerContext["preSalePrice10ShowName"].ToString() + "金额";
                    break;
                case "11":
                    priceColumnName = ServerContext["preBuyPrice1ShowName"].ToString();
                    amountColumnName = ServerContext["preBuyPrice1ShowName"].ToString() + "金额";
                    break;
                case "12":
                    priceColumnName = ServerContext["preBuyPrice2ShowName"].ToString();
                    amountColumnName = ServerContext["preBuyPrice2ShowName"].ToString() + "金额";
                    break;
                case "13":
                    priceColumnName = ServerContext["preBuyPrice3ShowName"].ToString();
                    amountColumnName = ServerContext["preBuyPrice3ShowName"].ToString() + "金额";
                    break;
                case "14":
                    priceColumnName = ServerContext["preBuyPrice4ShowName"].ToString();
                    amountColumnName = ServerContext["preBuyPrice4ShowName"].ToString() + "金额";
                    break;
                case "15":
                    priceColumnName = ServerContext["preBuyPrice5ShowName"].ToString();
                    amountColumnName = ServerContext["preBuyPrice5ShowName"].ToString() + "金额";
                    break;
                case "16":
                    priceColumnName = ServerContext["topSalePriceShowName"].ToString();
                    amountColumnName = ServerContext["topSalePriceShowName"].ToString() + "金额";
                    break;
                case "17":
                    priceColumnName = ServerContext["lowSalePriceShowName"].ToString();
                    amountColumnName = ServerContext["lowSalePriceShowName"].ToString() + "金额";
                    break;
                case "18":
                    priceColumnName = ServerContext["retailPriceShowName"].ToString();
                    amountColumnName = ServerContext["retailPriceShowName"].ToString() + "金额";
                    break;
                case "19":
                    priceColumnName = ServerContext["topBuyPriceShowName"].ToString();
                    amountColumnName = ServerContext["topBuyPriceShowName"].ToString() + "金额";
                    break;
            }

            Form.grid.Columns["costprice"].Caption = priceColumnName;
            Form.grid.Columns["costtotal"].Caption = amountColumnName;
            // The same mask text is applied to costprice, costtotal, maoli and maolilu, so all
            // four show "****" or their values together.
            Form.grid.Columns["costprice"].ReplaceText = repClosed;
            Form.grid.Columns["costtotal"].ReplaceText = repClosed;
            Form.grid.Columns["maoli"].ReplaceText = repClosed;
            Form.grid.Columns["maolilu"].ReplaceText = repClosed;
            // ptotal needs chkPf "1", a product name of V3 or A8, and the server flag string
            // exactly "True"; atotal needs chkPf "1" and its own server flag string exactly
            // "True".
            Form.grid.Columns["ptotal"].IsVisible = IfShowPricetotal() && ServerContext["pricetotalVisible"].ToString() == "True";
            Form.grid.Columns["atotal"].IsVisible = PageParams.GetValue<string>("chkPf", "") == "1" && ServerContext["advantagetotalVisible"].ToString() == "True";

            // ShowBillType "0" hides the bill-type button, and the "inputtype" key then decides
            // whether the report is retitled as a product or customer return report.
            if (PageParams.GetValue<String>("ShowBillType") == "0")
            {
                Form.btnBillType.IsVisible = false;
                if (PageParams.GetValue<string>("inputtype", "") == "P")
                {
                    string str;
                    Form.tReport.ReportName = str = "商品销售退货统计明细表";
                    Form.lblReport.Text = str = str;
                    Form.Title = str;
                }

                if (PageParams.GetValue<string>("inputtype", "") == "B")
                {
                    string str;
                    Form.tReport.ReportName = str = "客户销售退货统计明细表";
                    Form.lblReport.Text = str = str;
                    Form.Title = str;
                }
            }
        }

        /// <summary>
        /// 添加明细格式客户助记码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void afterdatabind(object sender, EventArgs e)
        {
            // The shared after-bind handling runs first, then these two columns are made available
            // in design mode.
            doAfterDataBind(sender, e);
            //明细格式没有客户助记码，所以加入扩展信息栏。
            Form.grid.FindColumn("etypeid").DesignVisible = true;
            Form.grid.FindColumn("Comment1").DesignVisible = true;
        }

        public override bool ExportLimit()
        {
            // inputType defaults to "B" when absent.
            String inputType = PageParams.GetValue<String>("inputType", "B");

            // The table is rebuilt on every call, mapping each variant to its export flag.
            Dictionary<string, bool> export = new Dictionary<string, bool>();
            export.Add("B", Limit.LIMIT_CLIENT_SALE_STAT_EXPORT);
            export.Add("P", Limit.LIMIT_GOODS_SALE_STAT_EXPORT);
            export.Add("K", Limit.LIMIT_STOCK_SALE_STAT_EXPORT);
            export.Add("E", Limit.LIMIT_EMPLOYEE_SALE_STAT_EXPORT);
            export.Add("BR", Limit.LIMIT_STATISTICALREPORTBYSALESMAN_EXPORT);
            export.Add("D", Limit.LIMIT_DEP_SALE_SORT_EXPORT);
            export.Add("A", Limit.LIMIT_AREA_SALE_STAT_EXPORT);
            export.Add("S", Limit.LIMIT_SALESMAN_SEARCH_EXPORT);


            bool outValue;
            if (export.TryGetValue(PageParams.GetValue<String>("inputType", "B"), out outValue))
            {
                return outValue;
            }
            // A value with no entry in the table is allowed to export.
            return true;
        }

        public override bool PrintLimit()
        {
            String inputType = PageParams.GetValue<String>("inputType", "B");

            // This mirrors ExportLimit with the print flags, defaulting to "B" and allowing any
            // unlisted value.
            Dictionary<string, bool> print = new Dictionary<string, bool>();
            print.Add("B", Limit.LIMIT_CLIENT_SALE_STAT_PRINT);
            print.Add("P", Limit.LIMIT_GOODS_SALE_STAT_PRINT);
            print.Add("K", Limit.LIMIT_STOCK_SALE_STAT_PRINT);
            print.Add("E", Limit.LIMIT_EMPLOYEE_SALE_STAT_PRINT);
            print.Add("BR", Limit.LIMIT_STATISTICALREPORTBYSALESMAN_PRINT);
            print.Add("D", Limit.LIMIT_DEP_SALE_SORT_PRINT);
            print.Add("A", Limit.LIMIT_AREA_SALE_STAT_PRINT);
            print.Add("S", Limit.LIMIT_SALESMAN_SEARCH_PRINT);

            bool outValue;
            if (print.TryGetValue(PageParams.GetValue<String>("inputType", "B"), out outValue))
            {
                return outValue;
            }
            return true;
        }

        /// <summary>
        /// 如果账套参数"销售_销售报表配置"下的报表显示售价金额表头栏，则数据不为空，反之数据为空
        /// </summary>
        /// <returns></returns>
        bool IfShowPricetotal()
        {
            // chkPf must be "1" and the client product name must be V3 or A8.
            return PageParams.GetValue<string>("chkPf", "") == "1" && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8");
        }

    #region Treaver
        /// <summary>
        /// 设置单据栏显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new helper is created for each mouse-enter event.
            new SetTipDetailTraveler().Set(sender, e);
        }
        
        /// <summary>
        /// 设置是否显示红冲掉的单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRed(object sender, EventArgs e)
        {
            int i = 0;
            IHashObject test = Form.grid.Pager.QueryParams;
            IHashObject queryParams = new HashObject();

            // The current chkRed is read from the pager's existing query parameters; only 1 takes
            // the first branch.
            i = test.GetValue<int>("chkRed");

            if (i == 1)
            {
                Form.btnRed.Text = "显示红冲单据";
                // Only chkRed is placed in the refresh parameters, and the button caption again
                // names the action of the next click.
                queryParams["chkRed"] = 0;
                Form.grid.Pager.Refresh(queryParams);
            }
            else
            {
                Form.btnRed.Text = "不显示红冲单据";
                // Any value other than 1, whether 0 or something else, switches chkRed to 1.
                queryParams["chkRed"] = 1;
                Form.grid.Pager.Refresh(queryParams);
            }
        }
 
        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the selected grid row's bill in audit mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        
        /// <summary>
        /// 过滤查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            // The S variant filters on "salesman", and every other variant filters on "checke".
            if (PageParams.GetValue<string>("inputType") != "S")
                new FilterTraveler("checke").FilterChecke(Form.grid);
            else
                new FilterTraveler("salesman").FilterChecke(Form.grid);
        }

        /// <summary>
        /// 单据筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillType(object sender, EventArgs e)
        {
            // 单据筛选仓库统计明细表时需要的参数名是nbillType而不是billType
            if (PageParams.GetValue<string>("inputType", "P") == "K")
            {
                // A missing nbillType copies an empty string into billType.
                Form.grid.Pager.QueryParams["billType"] = Form.grid.Pager.QueryParams.GetValue<string>("nbillType", "");
            }

            // statClient must already exist, which Initialize ensures.
            statClient.doBillType(Form);
        }
        /// <summary>
        /// 行背景色显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
    #endregion

        /// <summary>
        /// doLoading
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoading(object sender, EventArgs e)
        {
            // Unlike the other reads, this one has no default, so inputType must be present with a
            // non-null value.
            string inputType = PageParams["inputType"].ToString();
            string keyName = string.Empty;
            int id = 0;
            string urlType = PageParams.GetValue<string>("urltype","");

            // The ids match the ConfigID that Initialize picks for the same inputType and urltype;
            // an unlisted inputType leaves id at 0, and that 0 is still applied.
            switch (inputType)
            {
                case "B":
                    keyName = "jtype";
                    if (urlType == "sellback")
                    {
                        id = 7;
                    }
                    else
                    {
                        id = 1;
                    }
                    break;
                case "P":
                    keyName = "ptype";
                    if (urlType == "sellback")
                    {
                        id = 8;
                    }
                    else
                    {
                        id = 2;
                    }
                    break;
                case "K":
                    keyName = "ktype";
                    id = 3;
                    break;
                case "S":
                    keyName = "etype";
                    id = 9;
                    break;
                case "E":
                    keyName = "etype";
                    id = 4;
                    break;
                case "BR":
                    keyName = "etype";
                    id = 4;
                    break;
                case "A":
                    keyName = "AreaType";
                    id = 6;
                    break;
                case "D":
                    keyName = "dtype";
                    id = 5;
                    break;
            }

            //商品相关列人员带出物料档案的时候物料档案没有触发物料客户资料时扩充视图的编辑 ，  故需这样写不然显示的都是客户的相关列
            if (!Form.grid.AllowXiWa && inputType == "P")
                ((XWBaseInfoColumn)Form.grid.Columns["ptypeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
            // ConfigID is assigned after the ptypeid display fields are adjusted.
            Form.grid.ConfigID = id;

        }

        public StatTypeDetailBaseAction(StatTypeDetailBaseForm form)
            : base(form)
        {
        }

        public StatTypeDetailBaseAction()
        {
        }

        protected override StatTypeDetailBaseForm CreateForm()
        {
            // The form layout is loaded from the gaml resource by its relative path.
            return GamlReader.LoadForm<StatTypeDetailBaseForm>("Stat/StatTypeDetailBase.gaml");
        }
    }
}
