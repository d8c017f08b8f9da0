/*
 * Runs a paged sales-detail report for combination items on a DataGrid. Initialize reads the page
 * parameters to pick the grid config, title, date label, bill types and price-column captions. It
 * then hides or masks columns and the show-bill button according to Limit permissions and
 * ServerContext flags. After that, the handlers refresh the grid's pager: doRed flips chkRed in
 * the pager's query params, and DoInput merges criteria from a modal input page into PageParams
 * before refreshing. ExportLimit and PrintLimit gate export and print by permission.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.Vch.Combination.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using SelneFen.Vch.Combination;

namespace CarpaClient.Vch.Combination
{
    /// <summary> 
    /// 组合品销售统计明细表 
    /// </summary> 
    public class CombinationQueryTypeDetailAction : ReportBasePager<CombinationQueryTypeDetailForm, CombinationQueryTypeDetailServiceProxy>
    {
        private CarpaClient.Stat.Stat statClient;

        public override void Initialize()
        {
            base.Initialize();
            statClient = new CarpaClient.Stat.Stat();
            //启用类型管理
            ((DataGrid)Form.grid).FindColumn("stypeid").IsVisible = SysData.IfSType;

            // A urltype of "sellback" selects grid config 8 and any other value selects config 2;
            // doLoading repeats the same choice.
            string urltype = PageParams.GetValue<string>("urltype", "");
            string name = string.Empty;
            // The one name feeds the report name, the window title and the report label.
            name = "组合品销售统计明细表";
            if (urltype == "sellback")
                ((DataGrid)Form.grid).ConfigID = 8;
            else
                ((DataGrid)Form.grid).ConfigID = 2;

            ((DataGrid)Form.grid).Columns["customassist"].IsVisible = true;
            Form.tReport.ReportName = name;
            Form.Title = name;
            ((LabelBase)Form.lblReport).Text = name;
            ((LabelBase)Form.lblData).Text = "(" + PageParams.GetValue<string>("startdate") + "至" + PageParams.GetValue<string>("enddate") + ")";

            ((ButtonBase)Form.btnRed).Text = PageParams.GetValue<string>("chkRed", "") == "0" ? "显示红冲单据" : "不显示红冲单据";

            ((EditControl)Form.billType).Value = PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160,215" : PageParams.GetValue<string>("billType");

            // A priceMode key that is present is used as given; without the key the mode is "0",
            // which captions the price columns as cost. billType, set just above, falls back to a
            // fixed list when its parameter is empty.
            int hav = 0;
            if (PageParams.ContainsKey("priceMode"))
            {
                hav = 1;
            }


            string showKind = string.Empty;

            if (hav == 1)
            {
                showKind = PageParams.GetValue<string>("priceMode", string.Empty);
            }
            else
            {
                showKind = "0";
            }

            //售价查看权限
            string replacesaleText = (string.IsNullOrEmpty(showKind) || showKind == "0" || showKind == "5") && !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";

            // replacesaleText, computed just above, is "****" when the mode is empty, "0" or "5"
            // and LIMIT_CHECKCOSTPRICE is false, and it masks the price, total and maoli columns
            // below. The empty mode only becomes "0" afterwards, for the caption switch.
            if (string.IsNullOrEmpty(showKind))
            {
                showKind = "0";


            }
            if (showKind == "") showKind = "0";

            var PRICE = "";
            var PRICETOTAL = "";

            // Mode "0" uses fixed cost captions. Modes "1" to "10" read the preSalePrice display
            // names, "11" to "15" the preBuyPrice ones, and "16" to "19" the top sale, low sale,
            // retail and top buy names from ServerContext, with 金额 appended for the total column.
            // A mode outside "0" to "19" leaves both captions empty.
            switch (showKind)
            {
                case "0":
                    PRICE = "成本单价";
                    PRICETOTAL = "成本金额";
                    break;
                case "1":
                    PRICE = ServerContext["preSalePrice1ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice1ShowName"].ToString() + "金额";

                    break;
                case "2":
                    PRICE = ServerContext["preSalePrice2ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice2ShowName"].ToString() + "金额";

                    break;
                case "3":
                    PRICE = ServerContext["preSalePrice3ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice3ShowName"].ToString() + "金额";
                    break;
                case "4":
                    PRICE = ServerContext["preSalePrice4ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice4ShowName"].ToString() + "金额";
                    break;
                case "5":
                    PRICE = ServerContext["preSalePrice5ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice5ShowName"].ToString() + "金额";
                    break;
                case "6":
                    PRICE = ServerContext["preSalePrice6ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice6ShowName"].ToString() + "金额";
                    break;
                case "7":
                    PRICE = ServerContext["preSalePrice7ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice7ShowName"].ToString() + "金额";
                    break;
                case "8":
                    PRICE = ServerContext["preSalePrice8ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice8ShowName"].ToString() + "金额";
                    break;
                case "9":
                    PRICE = ServerContext["preSalePrice9ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice9ShowName"].ToString() + "金额";
                    break;
                case "10":
                    PRICE = ServerContext["preSalePrice10ShowName"].ToString();
                    PRICETOTAL = ServerContext["preSalePrice10ShowName"].ToString() + "金额";
                    break;
                case "11":
                    PRICE = ServerContext["preBuyPrice1ShowName"].ToString();
                    PRICETOTAL = ServerContext["preBuyPrice1ShowName"].ToString() + "金额";
                    break;
                case "12":
                    PRICE = ServerContext["preBuyPrice2ShowName"].ToString();
                    PRICETOTAL = ServerContext["preBuyPrice2ShowName"].ToString() + "金额";
                    break;
                case "13":
                    PRICE = ServerContext["preBuyPrice3ShowName"].ToString();
                    PRICETOTAL = ServerContext["preBuyPrice3ShowName"].ToString() + "金额";
                    break;
                case "14":
                    PRICE = ServerContext["preBuyPrice4ShowName"].ToString();
                    PRICETOTAL = ServerContext["preBuyPrice4ShowName"].ToString() + "金额";
                    break;
                case "15":
                    PRICE = ServerContext["preBuyPrice5ShowName"].ToString();
                    PRICETOTAL = ServerContext["preBuyPrice5ShowName"].ToString() + "金额";
                    break;
                case "16":
                    PRICE = ServerContext["topSalePriceShowName"].ToString();
                    PRICETOTAL = ServerContext["topSalePriceShowName"].ToString() + "金额";
                    break;
                case "17":
                    PRICE = ServerContext["lowSalePriceShowName"].ToString();
                    PRICETOTAL = ServerContext["lowSalePriceShowName"].ToString() + "金额";
                    break;
                case "18":
                    PRICE = ServerContext["retailPriceShowName"].ToString();
                    PRICETOTAL = ServerContext["retailPriceShowName"].ToString() + "金额";
                    break;
                case "19":
                    PRICE = ServerContext["topBuyPriceShowName"].ToString();
                    PRICETOTAL = ServerContext["topBuyPriceShowName"].ToString() + "金额";
                    break;
            }
            //售价查看权限
            ((DataGrid)Form.grid).Columns["costprice"].Caption = PRICE;
            ((DataGrid)Form.grid).Columns["costtotal"].Caption = PRICETOTAL;

            ((DataGrid)Form.grid).Columns["costprice"].ReplaceText = replacesaleText;
            ((DataGrid)Form.grid).Columns["costtotal"].ReplaceText = replacesaleText;
            ((DataGrid)Form.grid).Columns["maoli"].ReplaceText = replacesaleText;
            ((DataGrid)Form.grid).Columns["maolilu"].ReplaceText = replacesaleText;

            //批发价总额权限
            ((DataGrid)Form.grid).Columns["ptotal"].IsVisible = IfShowPricetotal() && ServerContext["pricetotalVisible"].ToString() == "True";
            //优惠额权限
            ((DataGrid)Form.grid).Columns["atotal"].IsVisible = PageParams.GetValue<string>("chkPf", "") == "1" && ServerContext["advantagetotalVisible"].ToString() == "True";

            ((ButtonBase)Form.btnShowBill).IsVisible = Limit.LIMIT_COMBSET_OUTORDERBILL_SEARCH & Limit.LIMIT_COMBSET_RETURNORDERBILL_SEARCH & Limit.LIMIT_LOAD_AUDITBILL_RETAILSALE_VCHTYPE & Limit.LIMIT_RETAILSALEBACK_SEARCH;

            ((DataGrid)Form.grid).Columns["GoodsNumber"].IsVisible = false;

        }

        /// <summary>
        /// Runs the shared post-bind handling first, then marks etypeid and Comment1 as
        /// DesignVisible on every bind.
        /// </summary>
        public void afterdatabind(object sender, EventArgs e)
        {
            doAfterDataBind(sender, e);
            ((DataGrid)Form.grid).FindColumn("etypeid").DesignVisible = true;
            ((DataGrid)Form.grid).FindColumn("Comment1").DesignVisible = true;
        }

        //判断是否显示批价总额
        private bool IfShowPricetotal()
        {
            // This is only part of the ptotal rule, because Initialize also requires ServerContext
            // pricetotalVisible to be "True". Here chkPf must be "1" and produceName must be "V3"
            // or "A8".
            return PageParams.GetValue<string>("chkPf", "") == "1" && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8");
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Row tooltips are delegated to a new SetTipDetailTraveler on each mouse enter.
            new CarpaClient.SetTipDetailTraveler().Set(sender, e);

        }

        /// <summary>
        /// 红冲单据
        /// </summary>
        public void doRed(object sender, EventArgs e)
        {
            // The current state is read from the pager's QueryParams, not PageParams, so it
            // reflects the last refresh. A chkRed of 1 switches to 0 and any other value switches
            // to 1. The button text names what the next click will do, matching the text
            // Initialize derives from PageParams.
            int ifChkRed = 0;
            IHashObject pageParams = ((DataGrid)Form.grid).Pager.QueryParams;
            IHashObject updateParams = new Carpa.Collections.HashObject();
            ifChkRed = pageParams.GetValue<int>("chkRed");
            if (ifChkRed == 1)
            {
                ((ButtonBase)Form.btnRed).Text = "显示红冲单据";
                updateParams["chkRed"] = 0;
                (((DataGrid)Form.grid).Pager).Refresh(updateParams);
            }
            else
            {
                ((ButtonBase)Form.btnRed).Text = "不显示红冲单据";
                updateParams["chkRed"] = 1;
                (((DataGrid)Form.grid).Pager).Refresh(updateParams);
            }



        }
        /// <summary>
        /// Export and print are allowed only by their own report permission flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_STATISTICSDETAILS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_STATISTICSDETAILS_PRINT;
        }

        public void DoInput(object sender, EventArgs e)
        {

            // The input page is created through ObjectFactory and given flag 1 before it runs
            // modally.
            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CombinationQueryTypeDetailInputAction));
            ((IDictionary<string, object>)(action.PageParams)).Add("flag", 1);
            action.ExecuteModal();

            // New criteria are applied only from this Ok handler, which is attached after
            // ExecuteModal is called.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject pageParams = action.Form.SaveData();
                // An empty ptypeid sets parid to "00000"; otherwise parid takes the ptypeid.
                pageParams["parid"] = pageParams["ptypeid"].ToString() == "" ? "00000" : pageParams["ptypeid"].ToString();
                // Copying into PageParams keeps the new criteria for later use, and copying
                // PageParams back fills the query with any earlier parameters the input form did
                // not return.
                pageParams.CopyTo(PageParams);


                PageParams.CopyTo(pageParams);
                // The date label is rebuilt from the same merged parameters so that it matches the
                // refreshed query.
                GridPagerRefresh.doGridPagerRefresh(pageParams, null, null, Form.grid);
                ((LabelBase)Form.lblData).Text = "(" + pageParams.GetValue<string>("startdate") + "至" + pageParams.GetValue<string>("enddate") + ")";
            };
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill for the grid in AuditBill mode through ShowBillTraveler.
            new CarpaClient.ShowBillTraveler(EShowBillModel.AuditBill).ShowBill((DataGrid)Form.grid, 0);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Row styling is delegated to ShowRowRenderingTraveler.
            new CarpaClient.ShowRowRenderingTraveler().ShowRowRendering(sender, e);

        }
        public void doLoading(object sender, EventArgs e)
        {
            // Sets the grid config with the same urltype rule as Initialize: "sellback" gives 8,
            // and any other value gives 2.
            string plugName = string.Empty;
            int configID = 0;
            string urlType = PageParams.GetValue<string>("urltype", "");
            plugName = "ptype";
            if (urlType == "sellback")
                configID = 8;
            else
                configID = 2;
            ((DataGrid)Form.grid).ConfigID = configID;

        }
        #region 构造函数

        public CombinationQueryTypeDetailAction(CombinationQueryTypeDetailForm form) : base(form) { }

        public CombinationQueryTypeDetailAction()
            : base()
        {
        }

        #endregion

        #region 基类方法

        /// <summary>
        /// The form layout comes from the Vch/Combination/CombinationQueryTypeDetail.gaml markup.
        /// </summary>
        protected override CombinationQueryTypeDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CombinationQueryTypeDetailForm>(@"Vch/Combination/CombinationQueryTypeDetail.gaml");
        }

        #endregion
    }
}
