/*
 * Configures and drives a paged statistics report grid. Initialize sets the titles, the date-range
 * label, the red-bill toggle text and a default bill-type list from PageParams. It then chooses
 * the price column captions and masking from priceMode and server-context display names. Later
 * handlers work on the grid's pager: doRed flips chkRed, doBillType adjusts the query before
 * delegating to statClient, and the other handlers pass grid events to helper travelers. Export
 * and print rights come from fixed limit flags.
 */
using System;
using System.Collections.Generic;

namespace CarpaClient.Stat
{
    public class StatTypePtypeCategoryDetailBaseAction : ReportBasePager<StatTypePtypeCategoryDetailBaseForm, CarpaServer.Stat.Proxy.StatTypePtypeCategoryDetailBaseServiceProxy>
    {
        public StatTypePtypeCategoryDetailBaseAction(StatTypePtypeCategoryDetailBaseForm form) : base(form) { }
        public StatTypePtypeCategoryDetailBaseAction() { }
        protected override StatTypePtypeCategoryDetailBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StatTypePtypeCategoryDetailBaseForm>("Stat/StatTypePtypeCategoryDetailBase.gaml");
        }

        /// <summary>
        /// statClient is created in Initialize and used only by doBillType, so doBillType needs
        /// Initialize to have run first.
        /// </summary>
        private Stat statClient;
        public override void Initialize()
        {
            base.Initialize();
            statClient = new Stat();

            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;

            //重新设置表名称
            string formText = string.Empty;

            formText = "商品类别销售统计明细表";

            Form.tReport.ReportName = formText;
            Form.Title = formText;
            Form.lblReport.Text = formText;
            // The label shows startdate and enddate around "至", for example
            // "(2020-01-01至2020-01-31)" when those are the parameter values.
            Form.lblData.Text = "(" + this.PageParams.GetValue<string>("startdate") + "至" + this.PageParams.GetValue<string>("enddate") + ")";
            // A chkRed of "0" gives "显示红冲单据". Anything else, including an absent key, gives
            // "不显示红冲单据", which matches the labels doRed toggles between.
            Form.btnRed.Text = this.PageParams.GetValue<string>("chkRed", "") == "0" ? "显示红冲单据" : "不显示红冲单据";

            // When billType is absent or empty, the fixed list "11,141,45,305,160,215" is used.
            Form.billType.Value = this.PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160,215" : this.PageParams.GetValue<string>("billType");

            // An absent priceMode key becomes "0". A present key keeps its value, even when that
            // value is empty.
            int cPriceMode = 0;
            if (this.PageParams.ContainsKey("priceMode"))
            {
                cPriceMode = 1;
            }

            string priceMode = string.Empty;
            if (cPriceMode == 1)
            {
                priceMode = this.PageParams.GetValue<string>("priceMode", string.Empty);
            }
            else
            {
                priceMode = "0";
            }
            // The mask is decided before the empty-mode fallback, so an explicitly empty priceMode
            // is checked here as well and masked the same as cost price.
            string lockMode = (string.IsNullOrEmpty(priceMode) || priceMode == "0" || priceMode == "5") && !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";//成本单价为0或5时，受控制
            // From here on, an empty priceMode is treated as "0" and gets the cost captions.
            if (string.IsNullOrEmpty(priceMode))
            {
                priceMode = "0";
            }
            if (priceMode == "")
            {
                priceMode = "0";
            }
            string t1 = "";
            string m1 = "";

            // Example: "3" takes both captions from preSalePrice3ShowName, and the total caption
            // appends "金额". Values "11"–"15" use the preBuyPrice names, and "16"–"19" use single
            // named prices. An unlisted value such as "20" leaves t1 and m1 empty, so both columns
            // get empty captions.
            switch (priceMode)
            {
                case "0":
                    t1 = "成本单价";
                    m1 = "成本金额";
                    break;
                case "1":
                    t1 = this.ServerContext["preSalePrice1ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice1ShowName"].ToString() + "金额";
                    break;
                case "2":
                    t1 = this.ServerContext["preSalePrice2ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice2ShowName"].ToString() + "金额";
                    break;
                case "3":
                    t1 = this.ServerContext["preSalePrice3ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice3ShowName"].ToString() + "金额";
                    break;
                case "4":
                    t1 = this.ServerContext["preSalePrice4ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice4ShowName"].ToString() + "金额";
                    break;
                case "5":
                    t1 = this.ServerContext["preSalePrice5ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice5ShowName"].ToString() + "金额";
                    break;
                case "6":
                    t1 = this.ServerContext["preSalePrice6ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice6ShowName"].ToString() + "金额";
                    break;
                case "7":
                    t1 = this.ServerContext["preSalePrice7ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice7ShowName"].ToString() + "金额";
                    break;
                case "8":
                    t1 = this.ServerContext["preSalePrice8ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice8ShowName"].ToString() + "金额";
                    break;
                case "9":
                    t1 = this.ServerContext["preSalePrice9ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice9ShowName"].ToString() + "金额";
                    break;
                case "10":
                    t1 = this.ServerContext["preSalePrice10ShowName"].ToString();
                    m1 = this.ServerContext["preSalePrice10ShowName"].ToString() + "金额";
                    break;
                case "11":
                    t1 = this.ServerContext["preBuyPrice1ShowName"].ToString();
                    m1 = this.ServerContext["preBuyPrice1ShowName"].ToString() + "金额";
                    break;
                case "12":
                    t1 = this.ServerContext["preBuyPrice2ShowName"].ToString();
                    m1 = this.ServerContext["preBuyPrice2ShowName"].ToString() + "金额";
                    break;
                case "13":
                    t1 = this.ServerContext["preBuyPrice3ShowName"].ToString();
                    m1 = this.ServerContext["preBuyPrice3ShowName"].ToString() + "金额";
                    break;
                case "14":
                    t1 = this.ServerContext["preBuyPrice4ShowName"].ToString();
                    m1 = this.ServerContext["preBuyPrice4ShowName"].ToString() + "金额";
                    break;
                case "15":
                    t1 = this.ServerContext["preBuyPrice5ShowName"].ToString();
                    m1 = this.ServerContext["preBuyPrice5ShowName"].ToString() + "金额";
                    break;
                case "16":
                    t1 = this.ServerContext["topSalePriceShowName"].ToString();
                    m1 = this.ServerContext["topSalePriceShowName"].ToString() + "金额";
                    break;
                case "17":
                    t1 = this.ServerContext["lowSalePriceShowName"].ToString();
                    m1 = this.ServerContext["lowSalePriceShowName"].ToString() + "金额";
                    break;
                case "18":
                    t1 = this.ServerContext["retailPriceShowName"].ToString();
                    m1 = this.ServerContext["retailPriceShowName"].ToString() + "金额";
                    break;
                case "19":
                    t1 = this.ServerContext["topBuyPriceShowName"].ToString();
                    m1 = this.ServerContext["topBuyPriceShowName"].ToString() + "金额";
                    break;
            }

            this.Form.grid.Columns["costprice"].Caption = t1;
            this.Form.grid.Columns["costtotal"].Caption = m1;

            // Example: with priceMode "5" and no LIMIT_CHECKCOSTPRICE, all four columns get
            // "****". With priceMode "1", they get "".
            this.Form.grid.Columns["costprice"].ReplaceText = lockMode;
            this.Form.grid.Columns["costtotal"].ReplaceText = lockMode;
            this.Form.grid.Columns["maoli"].ReplaceText = lockMode;
            this.Form.grid.Columns["maolilu"].ReplaceText = lockMode;

            // ptotal is shown only when chkPf is "1", the product is V3 or A8, and the server flag
            // is exactly the string "True".
            this.Form.grid.Columns["ptotal"].IsVisible = IfShowPricetotal() && ServerContext["pricetotalVisible"].ToString() == "True";
            this.Form.grid.Columns["atotal"].IsVisible = this.PageParams.GetValue<string>("chkPf", "") == "1" && ServerContext["advantagetotalVisible"].ToString() == "True";

            // When ShowBillType is "0", the bill-type button is hidden. An inputtype of "P" or "B"
            // also replaces all three titles, while other inputtype values keep the default title.
            if (this.PageParams.GetValue<string>("ShowBillType") == "0")
            {
                this.Form.btnBillType.IsVisible = false;
                if (this.PageParams.GetValue<string>("inputtype", "") == "P")
                {
                    this.Form.Title = this.Form.lblReport.Text = Form.tReport.ReportName = "商品销售退货统计明细表";
                }
                if (this.PageParams.GetValue<string>("inputtype", "") == "B")
                {
                    this.Form.Title = this.Form.lblReport.Text = Form.tReport.ReportName = "客户销售退货统计明细表";
                }
            }
        }

        public void afterdatabind(object sender, EventArgs e)
        {
            this.doAfterDataBind(sender, e);
            // etypeid and Comment1 are made design-visible after every data bind, following the
            // shared doAfterDataBind.
            Form.grid.FindColumn("etypeid").DesignVisible = true;
            Form.grid.FindColumn("Comment1").DesignVisible = true;


        }
        private bool IfShowPricetotal()
        {
            return this.PageParams.GetValue<string>("chkPf", "") == "1" && (AppUtilsClient.produceName == "V3" ||
                                                                              AppUtilsClient.produceName == "A8");
        }
        /// <summary>
        /// The dictionary holds only the "PC" entry just added, so the lookup finds it and the
        /// result is LIMIT_GOODSCATEGORY_SALE_STAT_EXPORT.
        /// </summary>
        public override bool ExportLimit()
        {
            Dictionary<string, bool> limits = new Dictionary<string, bool>();
            limits.Add("PC", Limit.LIMIT_GOODSCATEGORY_SALE_STAT_EXPORT);
            bool value;
            if (limits.TryGetValue("PC", out value))
                return value;
            else
                return base.PrintLimit();
        }

        /// <summary>
        /// As in ExportLimit, the single "PC" entry is always found, so
        /// LIMIT_GOODSCATEGORY_SALE_STAT_PRINT decides.
        /// </summary>
        public override bool PrintLimit()
        {
            Dictionary<string, bool> limits = new Dictionary<string, bool>();
            limits.Add("PC", Limit.LIMIT_GOODSCATEGORY_SALE_STAT_PRINT);
            bool value;
            if (limits.TryGetValue("PC", out value))
                return value;
            else
                return base.PrintLimit();
        }

        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new CarpaClient.SetTipDetailTraveler().Set(sender, e);
        }

        public void doRed(object sender, EventArgs e)
        {
            int chkRed = 0;
            Carpa.Collections.IHashObject QueryParams = Form.grid.Pager.QueryParams;
            Carpa.Collections.IHashObject DataPram = new Carpa.Collections.HashObject();
            // The current state is read from the pager's live query parameters, not from
            // PageParams. This keeps repeated clicks alternating correctly.
            chkRed = QueryParams.GetValue<int>("chkRed");
            // Example: a chkRed of 1 refreshes with 0 and sets the text to "显示红冲单据". Any other
            // value refreshes with 1 and sets "不显示红冲单据". The refresh receives a new HashObject
            // holding only chkRed.
            if (chkRed == 1)
            {
                Form.btnRed.Text = "显示红冲单据";
                DataPram["chkRed"] = 0;
                Form.grid.Pager.Refresh(DataPram);
            }
            else
            {
                Form.btnRed.Text = "不显示红冲单据";
                DataPram["chkRed"] = 1;
                Form.grid.Pager.Refresh(DataPram);
            }
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // The travelers receive the grid itself. Index 0 and AuditBill mode are passed with
            // it.
            new CarpaClient.ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        public void doFilter(object sender, EventArgs e)
        {
            // An inputType of "S" filters by "salesman". Every other value, including absent,
            // filters by "checke".
            if (this.PageParams.GetValue<string>("inputType") != "S")
                new CarpaClient.FilterTraveler("checke").FilterChecke(Form.grid);
            else
                new CarpaClient.FilterTraveler("salesman").FilterChecke(Form.grid);
        }

        public void doBillType(object sender, EventArgs e)
        {
            // For inputType "K", nbillType replaces billType in the pager query (empty if missing)
            // before statClient builds its bill-type choice. The default "P" skips this step.
            if (this.PageParams.GetValue<string>("inputType", "P") == "K")
            {
                Form.grid.Pager.QueryParams["billType"] = Form.grid.Pager.QueryParams.GetValue<string>("nbillType", "");
            }
            statClient.doBillType(Form);
        }

        public void doRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            new CarpaClient.ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public void doLoading(object sender, EventArgs e)
        {
            string URLType = "";
            URLType = "PC";

            int ConfigID = 0;
            // A urltype of "sellback" selects grid config 1. Any other value, or none, selects
            // config 2.
            string SType = this.PageParams.GetValue<string>("urltype", "");
            if (SType == "sellback")
                ConfigID = 1;
            else
                ConfigID = 2;
            if (!Form.grid.AllowXiWa)
            {
                if (URLType == "ptype")
                    ((Galbenia.Windows.Controls.XWBaseInfoColumn)(Form.grid.Columns["ptypeid"])).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
            }
            Form.grid.ConfigID = ConfigID;
        }
    }
}
