/*
 * Detail report for product-category sales statistics, opened with page parameters from a query or
 * summary page. Initialize reads those parameters once to set the titles and date label, the
 * red-reversal button text, the default bill types, the captions and masking of the cost columns
 * by price mode, and which total columns are shown. The event handlers then work on the grid.
 * doRed flips chkRed and refreshes the pager, doBillType hands the form to the Stat helper that
 * Initialize creates, doLoading picks the grid config, and the rest forward to traveler helpers.
 * Export and print rights come from the goods-category sale-stat limits.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{
	/// <summary>
	/// 商品销售统计明细表
	/// </summary>
	public class StatTypePTypeDetailBaseAction : ReportBasePager<StatTypePTypeDetailBaseForm, StatTypePTypeDetailBaseServiceProxy>
	{	
		public override void Initialize()
		{
			base.Initialize();
			// statClient is created only here, so doBillType depends on Initialize having run
			// first; before that the field is null.
			statClient = new Stat();

			String urltype = this.PageParams.GetValue("urltype", "");
			// The stypeid column is shown only when SysData.IfSType is true.
			this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;    //显示类别
            string pageTitle = string.Empty;

            pageTitle = "商品类别销售统计明细表";

            this.Form.tReport.ReportName = pageTitle;
			this.Form.Title = pageTitle;
			this.Form.lblReport.Text = pageTitle;
			this.Form.lblData.Text = "(" + this.PageParams.GetValue<string>("startdate") + "至" + this.PageParams.GetValue<string>("enddate") + ")";
			//显示红冲
			this.Form.btnRed.Text = this.PageParams.GetValue<string>("chkRed", "") == "0" ? "显示红冲单据" : "不显示红冲单据";
            // An absent or empty billType falls back to the six codes 11,141,45,305,160,215, the
            // same base set the query page offers in another order.
            this.Form.billType.Value = this.PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160,215" : this.PageParams.GetValue<string>("billType");               //单据类型
            int selectpricemode = 0;
            // The presence of the priceMode key decides the source: a present key is used even
            // when its value is empty, while a missing key gives "0".
            if (PageParams.ContainsKey("priceMode"))
            {
                selectpricemode = 1;
            }
            string pricemode = string.Empty;
            if (selectpricemode == 1)
            {
                pricemode = this.PageParams.GetValue<string>("priceMode", string.Empty);
            }
            else
            {
                pricemode = "0";
            }
            // Masking is worked out here, before the empty-string fallbacks below. An empty mode
            // is treated as "0", so cost columns are masked without LIMIT_CHECKCOSTPRICE.
            string Replacetext = (((string.IsNullOrEmpty(pricemode) || pricemode == "0" || pricemode == "5") && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "");
            // An empty mode becomes "0" after masking was decided, so the captions fall back
            // to cost, matching the mask set above.
            if (string.IsNullOrEmpty(pricemode))
            {
                pricemode = "0"; //以防止，没有传值
            }
            if (pricemode == "")
            {
                pricemode = "0"; //以防止，没有传值
            }
            //根据不同的价格档位，进行动态裁剪列
            string price = "";
            string cost = "";
            // The mode picks the captions. "0" uses fixed cost wording. "1" to "10" use the
            // preSalePrice1 to 10 display names, "11" to "15" use preBuyPrice1 to 5, and "16" to
            // "19" use the top sale, low sale, retail and top buy names from ServerContext. The
            // amount caption is the name plus 金额, so mode "3" with display name N gives N and N金额.
            // Any other value leaves both captions as empty strings.
            switch (pricemode)
            {
                case "0":
                    price = "成本单价";
                    cost = "成本金额";
                    break;
                case "1":
                    price = GamlContext.ServerContext["preSalePrice1ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice1ShowName"].ToString() + "金额";
                    break;
                case "2":
                    price = GamlContext.ServerContext["preSalePrice2ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice2ShowName"].ToString() + "金额";
                    break;
                case "3":
                    price = GamlContext.ServerContext["preSalePrice3ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice3ShowName"].ToString() + "金额";
                    break;
                case "4":
                    price = GamlContext.ServerContext["preSalePrice4ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice4ShowName"].ToString() + "金额";
                    break;
                case "5":
                    price = GamlContext.ServerContext["preSalePrice5ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice5ShowName"].ToString() + "金额";
                    break;
                case "6":
                    price = GamlContext.ServerContext["preSalePrice6ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice6ShowName"].ToString() + "金额";
                    break;
                case "7":
                    price = GamlContext.ServerContext["preSalePrice7ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice7ShowName"].ToString() + "金额";
                    break;
                case "8":
                    price = GamlContext.ServerContext["preSalePrice8ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice8ShowName"].ToString() + "金额";
                    break;
                case "9":
                    price = GamlContext.ServerContext["preSalePrice9ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice9ShowName"].ToString() + "金额";
                    break;
                case "10":
                    price = GamlContext.ServerContext["preSalePrice10ShowName"].ToString();
                    cost = GamlContext.ServerContext["preSalePrice10ShowName"].ToString() + "金额";
                    break;
                case "11":
                    price = GamlContext.ServerContext["preBuyPrice1ShowName"].ToString();
                    cost = GamlContext.ServerContext["preBuyPrice1ShowName"].ToString() + "金额";
                    break;
                case "12":
                    price = GamlContext.ServerContext["preBuyPrice2ShowName"].ToString();
                    cost = GamlContext.ServerContext["preBuyPrice2ShowName"].ToString() + "金额";
                    break;
                case "13":
                    price = GamlContext.ServerContext["preBuyPrice3ShowName"].ToString();
                    cost = GamlContext.ServerContext["preBuyPrice3ShowName"].ToString() + "金额";
                    break;
                case "14":
                    price = GamlContext.ServerContext["preBuyPrice4ShowName"].ToString();
                    cost = GamlContext.ServerContext["preBuyPrice4ShowName"].ToString() + "金额";
                    break;
                case "15":
                    price = GamlContext.ServerContext["preBuyPrice5ShowName"].ToString();
                    cost = GamlContext.ServerContext["preBuyPrice5ShowName"].ToString() + "金额";
                    break;
                case "16":
                    price = GamlContext.ServerContext["topSalePriceShowName"].ToString();
                    cost = GamlContext.ServerContext["topSalePriceShowName"].ToString() + "金额";
                    break;
                case "17":
                    price = GamlContext.ServerContext["lowSalePriceShowName"].ToString();
                    cost = GamlContext.ServerContext["lowSalePriceShowName"].ToString() + "金额";
                    break;
                case "18":
                    price = GamlContext.ServerContext["retailPriceShowName"].ToString();
                    cost = GamlContext.ServerContext["retailPriceShowName"].ToString() + "金额";
                    break;
                case "19":
                    price = GamlContext.ServerContext["topBuyPriceShowName"].ToString();
                    cost = GamlContext.ServerContext["topBuyPriceShowName"].ToString() + "金额";
                    break;
            }
            // costprice and costtotal get the captions. Those two columns plus maoli and maolilu
            // share one ReplaceText, so with mode "5" and no LIMIT_CHECKCOSTPRICE all four show
            // ****, while mode "1" shows all four regardless of that limit.
            this.Form.grid.Columns["costprice"].Caption = price;
            this.Form.grid.Columns["costtotal"].Caption = cost;
            this.Form.grid.Columns["costprice"].ReplaceText = Replacetext;
            this.Form.grid.Columns["costtotal"].ReplaceText = Replacetext;
            this.Form.grid.Columns["maoli"].ReplaceText = Replacetext;
            this.Form.grid.Columns["maolilu"].ReplaceText = Replacetext;
            // ptotal needs chkPf "1", a V3 or A8 product, and a pricetotalVisible server value
            // whose text is exactly "True".
            this.Form.grid.Columns["ptotal"].IsVisible = IfShowPricetotal() && GamlContext.ServerContext["pricetotalVisible"].ToString() == "True"; //这只是一个全局的参数设置
            // atotal checks chkPf and the advantagetotalVisible flag but, unlike ptotal, not the
            // product name.
            this.Form.grid.Columns["atotal"].IsVisible = this.PageParams.GetValue<string>("chkPf", "") == "1" && GamlContext.ServerContext["advantagetotalVisible"].ToString() == "True"; //这只是一个全局的参数设置
            //部分功能隐藏
            if (this.PageParams.GetValue<string>("ShowBillType") == "0")
            {
                // With ShowBillType "0" the bill-type button is hidden, and inputtype "P" or "B"
                // replaces the title set above in all three places; any other inputtype keeps the
                // category title.
                this.Form.btnBillType.IsVisible = false;
                if (this.PageParams.GetValue<string>("inputtype", "") == "P")
                {
                    this.Form.tReport.ReportName = pageTitle = "商品销售退货统计明细表";
                    this.Form.Title = pageTitle = pageTitle;
                    this.Form.lblReport.Text = pageTitle = pageTitle;
                }
                if (this.PageParams.GetValue<string>("inputtype", "") == "B")
                {
                    this.Form.tReport.ReportName = pageTitle = "客户销售退货统计明细表";
                    this.Form.Title = pageTitle = pageTitle;
                    this.Form.lblReport.Text = pageTitle = pageTitle;
                }
            }
		}

        /// <summary>
        /// The shared after-bind step runs first and the two DesignVisible settings follow, so they
        /// are the last ones this handler applies to etypeid and Comment1.
        /// </summary>
        public void afterdatabind(object sender, EventArgs e) //进行单条记录的隐形
        {
            doAfterDataBind(sender, e);
            this.Form.grid.FindColumn("etypeid").DesignVisible = true;
            this.Form.grid.FindColumn("Comment1").DesignVisible = true;
        }


        /// <summary>
        /// True only when chkPf is "1" and the product is V3 or A8; Initialize also requires the
        /// pricetotalVisible server flag before showing ptotal.
        /// </summary>
        private bool IfShowPricetotal()
        {
            return (this.PageParams.GetValue<string>("chkPf", "") == "1"&& (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8"));
        }

		/// <summary>
		/// 用户权限导出
		/// </summary>
		/// <returns></returns>
		public override  bool ExportLimit()
		{
			// The key looked up is "PC", which is the dictionary's only entry, so the lookup
			// succeeds and the result is LIMIT_GOODSCATEGORY_SALE_STAT_EXPORT.
			string strLicence = "PC";
            Dictionary<String, bool> parms = new Dictionary<string, bool>();
            parms.Add("PC", Limit.LIMIT_GOODSCATEGORY_SALE_STAT_EXPORT);
            bool result;
            if (parms.TryGetValue(strLicence, out result))
            {
                return result;
            }
			return base.PrintLimit();
		}

		/// <summary>
		/// 用户权限打印
		/// </summary>
		/// <returns></returns>
		public override bool PrintLimit()
		{
			// Same lookup as ExportLimit but with the print limit: the "PC" entry is found, so
			// LIMIT_GOODSCATEGORY_SALE_STAT_PRINT is returned.
			string strLicence = "PC";
            Dictionary<String, bool> parms = new Dictionary<string, bool>();
            parms.Add("PC", Limit.LIMIT_GOODSCATEGORY_SALE_STAT_PRINT);
            bool result;
            if (parms.TryGetValue(strLicence, out result))
            {
                return result;
            }
			return base.PrintLimit();
		}

        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            // Row tooltips are built by SetTipDetailTraveler; the summary list page uses
            // SetTipListTraveler instead.
            new SetTipDetailTraveler().Set(sender, e);
        }
        public void doRed(object sender, EventArgs e)
        {
            int red = 0;
            // The current flag is read from the pager's QueryParams rather than PageParams. A
            // value of 1 switches to 0, and 0 or anything else switches to 1.
            IHashObject oldparams = this.Form.grid.Pager.QueryParams;
            // Only chkRed is placed in the new parameter object passed to Refresh.
            IHashObject queryparams = new HashObject();
            red = oldparams.GetValue<int>("chkRed");
            if (red == 1)
            {
                // The button text names what the next click will do. After chkRed is set to 0 it
                // offers 显示红冲单据, the same text Initialize uses for chkRed "0".
                this.Form.btnRed.Text = "显示红冲单据";
                queryparams["chkRed"] = 0;
                this.Form.grid.Pager.Refresh(queryparams);
            }
            else
            {
                this.Form.btnRed.Text = "不显示红冲单据";
                queryparams["chkRed"] = 1;
                this.Form.grid.Pager.Refresh(queryparams);
            }
        }
        /// <summary>
        /// Stat helper used by doBillType; assigned in Initialize.
        /// </summary>
        private Stat statClient;
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens a bill from this.Form.grid through ShowBillTraveler in AuditBill mode, passing
            // 0 as the second argument.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        public void doFilter(object sender, EventArgs e)
        {
            // inputType "S" filters with the salesman traveler; any other value, including a
            // missing key, uses checke.
            if (this.PageParams.GetValue<string>("inputType") != "S") new FilterTraveler("checke").FilterChecke(this.Form.grid);
            else new FilterTraveler("salesman").FilterChecke(this.Form.grid);
        }

        public void doBillType(object sender, EventArgs e)
        {
            // For inputType "K" the billType query parameter is replaced by nbillType (empty
            // string if absent) before the Stat helper runs; a missing inputType counts as "P".
            if (this.PageParams.GetValue<string>("inputType", "P") == "K")
            {
                this.Form.grid.Pager.QueryParams["billType"] = this.Form.grid.Pager.QueryParams.GetValue<string>("nbillType", "");
            }
            this.statClient.doBillType(this.Form);
        }

        public void doRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            // Row styling is delegated to ShowRowRenderingTraveler.
            new ShowRowRenderingTraveler().ShowRowRendering(sender,e);
        }
        
        public void doLoading(object sender, EventArgs e)
        {
            string planformType = "PC";
            string TypeName = string.Empty;
            int configType = 0;
            string analyseType = this.PageParams.GetValue<string>("urltype", "");
            // urltype "sellback" selects grid config 1; any other value, including empty, selects
            // 2.
            if (analyseType == "sellback") configType = 1; else configType = 2;

            if (!this.Form.grid.AllowXiWa && planformType == "ptype") ((XWBaseInfoColumn)this.Form.grid.Columns["ptypeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";

            this.Form.grid.ConfigID = configType;
        }

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public StatTypePTypeDetailBaseAction(StatTypePTypeDetailBaseForm form)
            : base(form)
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public StatTypePTypeDetailBaseAction()
        {

        }

        #endregion
        #region 方法(私有)
        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override StatTypePTypeDetailBaseForm CreateForm()
        {

            return GamlReader.LoadForm<StatTypePTypeDetailBaseForm>("Stat/StatTypePTypeDetailBase.gaml");
        }



        #endregion
    }
}
