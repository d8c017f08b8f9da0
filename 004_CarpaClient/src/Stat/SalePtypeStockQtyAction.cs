/*
 * Sales stock quantity report page. Initialize fills the date range label and the stype caption
 * from page parameters, and it masks cost columns for users without cost-price permission. doQuery
 * opens an input dialog and, once the dialog's Ok fires, refreshes the grid pager with renamed
 * query keys. doonchange re-runs the pager with the current form data plus the chosen unit
 * conversion. Export and print are gated by the stock-query permissions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Auditing.Proxy;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{

    /// <summary>
    /// <SalePtypeStockQtyAction>
    /// </summary>
	public class SalePtypeStockQtyAction : ReportBasePager<SalePtypeStockQtyForm, SalePtypeStockQtyServiceProxy>
	{
        /// <summary>
        /// <SalePtypeStockQtyAction.Initialize>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The label reads like "( start 至 end )"; the PageParams indexer is used without
            // defaults for startDate, endDate and sfullname.
            this.Form.repLabel.Text = "( " + PageParams["startDate"].ToString() + " 至 " + PageParams["endDate"] + " )";
            // An empty sfullname shows the fixed text 所辖分支机构 instead.
            this.Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = CarpaClient.SysData.IfSType;
            // Without LIMIT_CHECKCOSTPRICE the four cost-related columns display **** in place of
            // values. With it, ReplaceText is empty and the real values show.
            this.Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE?"":"****";
            this.Form.grid.Columns["pemaolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["stockprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["stocktotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
		}
        /// <summary>
        /// <SalePtypeStockQtyAction> 导出设置回调。
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_STAT_STOCKQUERY_EXPORT;
        }

        /// <summary>
        /// <SalePtypeStockQtyAction> 打印设置回调。
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_STAT_STOCKQUERY_PRINT;
        }
        /// <summary>
        /// <SalePtypeStockQtyAction>
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PtypeStockQueryInputAction), new object[0]);
            action.ExecuteModal();
            // The Ok handler copies the dialog's fields into pager keys with a chv prefix, except
            // stypeid, which keeps its name.
            action.Form.Ok += (a, b) =>
            {
                IHashObject data = action.Form.SaveData();
                IHashObject hashData = new HashObject();
                hashData["chvStartDate"] = data["startDate"];
                hashData["chvEndDate"] = data["endDate"];
                hashData["stypeid"] = data["stypeid"];
                hashData["chvPTypeID"] = data["ptypeid"];
                hashData["chvBTypeID"] = data["btypeid"];
                hashData["chvETypeID"] = data["etypeid"];
                hashData["chvDTypeID"] = data["dtypeid"];
                hashData["chvKTypeID"] = data["ktypeid"];
                hashData["chvBilltype"] = data["billType"];

                // The labels are updated in the callback after the refresh, so they change
                // together with the new data; an empty sfullname again falls back to the fixed
                // text.
                Form.grid.Pager.Refresh(hashData, () =>
                {
                    this.Form.repLabel.Text = "( " + data["startDate"].ToString() + " 至 " + data["endDate"] + " )";
                    this.Form.stype.Text = data["sfullname"].ToString() == "" ? "所辖分支机构" : data["sfullname"].ToString();
                });
            };
        }
        /// <summary>
        /// <SalePtypeStockQtyAction>
        /// </summary>
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            // unitconvert is added on top of the whole form data, so the pager query carries every
            // form field plus the selected unit.
            data["unitconvert"] = Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(data);
        }
        
        /// <summary>
        /// <SalePtypeStockQtyAction>
        /// </summary>
		public SalePtypeStockQtyAction(SalePtypeStockQtyForm form)
			: base(form)
		{
		}

        /// <summary>
        /// <SalePtypeStockQtyAction>
        /// </summary>
        public SalePtypeStockQtyAction()
        { }

        /// <summary>
        /// <SalePtypeStockQtyAction>
        /// </summary>
        protected override SalePtypeStockQtyForm CreateForm()
        {
            return GamlReader.LoadForm<SalePtypeStockQtyForm>("Stat/SalePtypeStockQty.gaml");
        }
	}
}
