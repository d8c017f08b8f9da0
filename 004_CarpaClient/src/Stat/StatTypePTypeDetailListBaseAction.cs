/*
 * Summary list of product sales statistics whose rows drill down to the detail report. Initialize
 * sets the titles, a before- or after-discount suffix on the report name, the date label and the
 * default bill types. It also masks eight columns when the user lacks LIMIT_CHECKCOSTPRICE and
 * decides which price-statistic columns show. doFormLoading configures the typeid column and
 * builds the grid config ID from the same query flags. doShowDetail opens
 * StatTypePTypeDetailBaseAction for a row, and export and print rights come from the
 * goods-category sale-stat limits.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;

using CarpaClient.Plug;
namespace CarpaClient.Stat
{
    /// <summary>
    /// 商品销售统计
    /// </summary>
    public class StatTypePTypeDetailListBaseAction : ReportBasePager<StatTypePTypeDetailListBaseForm, StatTypePTypeDetailListBaseServiceProxy>
    {
        private Stat statClient;
        private bool showStopped = false;
        private bool showZero = false;
        #region 抽象方法

        /// <summary>
        /// 执行初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            #region 界面基本值
            statClient = new Stat();

            #region 窗体值
            string pageName = string.Empty;
            bool costpVisible = Convert.ToBoolean(GamlContext.ServerContext["costpriceVisible"]);
            bool sumvisible = Convert.ToBoolean(GamlContext.ServerContext["sum_costTotalVisible"]);
            pageName = "商品明细表";
            // customassist is always shown, while preferencemoney is always hidden by
            // displaypreferencemoney below.
            this.Form.grid.Columns["customassist"].IsVisible = true;
            this.Form.Title = pageName;
            this.Form.lblReport.Text = pageName;
            //根据折扣情况修改标题

            pageName += this.PageParams.GetValue<string>("chkDiscountQuery", "") == "1" ? "(折前)" : "(折后)";

            // Only the report name carries the suffix; Title and lblReport keep the plain name.
            // chkDiscountQuery "1" gives 商品明细表(折前), and any other or missing value gives
            // 商品明细表(折后).
            this.Form.tReport.ReportName = pageName;
            //界面赋值
            this.Form.lbldata.Text = "(" + this.PageParams.GetValue<string>("startDate", "") + "至" + this.PageParams.GetValue<string>("endDate", "") + ")";
            // Same default as the detail page: an absent or empty billType becomes
            // 11,141,45,305,160,215.
            this.Form.billType.Value = this.PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160,215" : this.PageParams.GetValue<string>("billType");               //单据类型
            // Unlike the detail page, masking here depends only on LIMIT_CHECKCOSTPRICE, not on a
            // price mode: without that limit all eight columns below show ****.
            this.Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["sum_costTotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["sum_maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["sum_maolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["maoli_qz"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["pjlirun"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["giftprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["giftcosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            //价格统计列
            string chkPe = this.PageParams.GetValue<string>("chkPe", "");
            // advantagetotal follows chkPf and its server flag only; pricetotal also needs a V3 or
            // A8 product through IfShowPricetotal.
            this.Form.grid.Columns["advantagetotal"].IsVisible = this.PageParams.GetValue<string>("chkPf", "") == "1" && GamlContext.ServerContext["advantagetotalVisible"].ToString() == "True"; //这只是一个全局的参数设置
            this.Form.grid.Columns["pricetotal"].IsVisible = IfShowPricetotal() && GamlContext.ServerContext["pricetotalVisible"].ToString() == "True"; //这只是一个全局的参数设置
            displaypreferencemoney();
            #endregion
            #endregion
        }


        private void displaypreferencemoney()
        {
            // Hidden unconditionally; nothing in Initialize shows it again.
            this.Form.grid.Columns["preferencemoney"].IsVisible = false;
        }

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
			// As on the detail page, the "PC" entry is always found, so the export limit is
			// returned.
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
			// The "PC" entry is always found, so the print limit is returned.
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
        public void doShowDetail(object sender, EventArgs e)
        {
            // Drill-down creates a StatTypePTypeDetailBaseAction and hands it, with this page's
            // action, to DetailTwoTraveler, which is given parid and typeid as its two field
            // names.
            new DetailTwoTraveler("parid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypePTypeDetailBaseAction)), this.Form.Action);
        }
        #endregion
        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            // Row numbers come from GetRowNoTraveler.
            new GetRowNoTraveler().GetRowNo(sender, e);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Tooltips use SetTipListTraveler, the list counterpart of the detail page's
            // SetTipDetailTraveler.
            new SetTipListTraveler().Set(sender, e);
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            string planformType = "P";
            string TypeName = string.Empty;
            int configType = 0;
            TypeName = "ptype"; configType += 2000;

            ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = TypeName;
            // planformType is fixed at "P", so the display fields depend only on AllowXiWa: when
            // it is off, typeid shows six fields; when it is on, only usercode and fullname.
            if (!this.Form.grid.AllowXiWa && planformType == "P") ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area";
            if (this.Form.grid.AllowXiWa && planformType == "P") ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname";

            // The config ID starts at 2000 and each flag sets one decimal digit: chkDiscountQuery
            // adds 100, chkPe 10 and chkPf 1. All three on give 2111, and only chkPf gives 2001.
            configType += this.PageParams.GetValue<bool>("chkDiscountQuery", false) ? 100 : 0;
            configType += this.PageParams.GetValue<bool>("chkPe", false) ? 10 : 0;
            configType += this.PageParams.GetValue<bool>("chkPf", false) ? 1 : 0;
            this.Form.grid.ConfigID = configType;
        }


        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public StatTypePTypeDetailListBaseAction(StatTypePTypeDetailListBaseForm form)
            : base(form)
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public StatTypePTypeDetailListBaseAction()
        {

        }

        #endregion


        #region 方法(私有)


        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override StatTypePTypeDetailListBaseForm CreateForm()
        {

            return GamlReader.LoadForm<StatTypePTypeDetailListBaseForm>("Stat/StatTypePTypeDetailListBase.gaml");
        }

        #endregion
    }
}
