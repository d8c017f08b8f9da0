/*
 * Runs the product quantity detail report for stock, a paged grid that hides the stypeid column
 * when SysData.IfSType is off and masks price and cost columns without cost-price permission. From
 * a selected row it opens the shared serial-number query page. That query is built from the grid's
 * current query and overwritten with fixed settings for that product.
 */
using System;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Serial;
using System.Windows;
using CarpaClient.Sale;

namespace CarpaClient.Stock
{
    /// <summary>
    ///商品数量明细账Action
    /// </summary>
    public class StockBatchDetailAction : ReportBasePager<StockBatchDetailForm, CarpaServer.Stock.Proxy.StockBatchDetailServiceProxy>
    {
        public StockBatchDetailAction(StockBatchDetailForm form)
            : base(form)
        {
        }

        public StockBatchDetailAction()
        {
        }

        protected override StockBatchDetailForm CreateForm()
        {
            return GamlReader.LoadForm<StockBatchDetailForm>("Stock/StockBatchDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;

            #region 限权
            // Without cost-price permission, both columns show "****". Otherwise the replace text
            // is empty.
            this.Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            #endregion
        }

        #region 权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKREPORT_GOODSNUMBERDETAIL_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKREPORT_GOODSNUMBERDETAIL_PRINT;
        }
        #endregion
        public void doselect(object sender, EventArgs e)
        {
            // The form is given to the menu helper before ExecuteCreatPage is called.
            CreateMenu.LIMIT_STOCKREPORT_GOODSNUMBERDETAIL m_Limit = new CreateMenu.LIMIT_STOCKREPORT_GOODSNUMBERDETAIL();
            m_Limit._Form = this.Form;
            m_Limit.ExecuteCreatPage();
        }
        public void doShowSeriral(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject data = this.Form.grid.SelectedRowData;
            // With no row selected, nothing opens.
            if (null == data) return;
            // Starting from a clone of the current query keeps its other filters, such as the
            // stock filters, without changing the grid's own query object.
            IHashObject row = this.Form.grid.Pager.QueryParams.Clone();
            row["ptypeid"] = data["ptypeid"];
            // The range runs from the system start date to today's date, so the serial query spans
            // the whole period regardless of the report's own dates.
            row["startdate"] = SysData.SysStartDate;
            row["enddate"] = DateUtils.DateToStr(DateTime.Now.Date);
            row["dealbtypeid"] = "";
            row["ktypeid"] = row["ktypeid"];
            row["ntype"] = 0;
            row["qc"] = 0;
            row["searchmode"] = 0;
            row["ismode"] = 0;
            row["showalluser"] = 0;
            row["state"] = "1,7";
            row["ptypeinfo"] = 0;
            // The stypeid already in the query is kept. Otherwise the user's StypeID is used.
            row["stypeid"] = row.ContainsKey("stypeid") ? row["stypeid"] : UserInfo.StypeID;

            //统一用一张串码查询通用单据
            PageAction serialPage = ObjectFactory.Create<PageAction>(typeof(SerialDealAction));
            // Every key of the built row is copied into the new page's parameters before it opens
            // as an MDI page.
            row.CopyTo(serialPage.PageParams);
            serialPage.ExecuteMDI();
        }
    }
}
