/*
 * Shows the price protection report in a paged grid. Initialize shows the branch label and the
 * stypeid column only when SysData.IfSType is set. doFilter opens a modal filter and, on its Ok,
 * refreshes the grid pager with the filter values. doShowDetail takes the selected row, asks for a
 * date range, and opens the detail page with the merged parameters. Export and printing are each
 * gated by their own limit flag.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using System.Windows;

namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 价格保护明细
    /// </summary>
    public class PriceProtectCxAction : ReportBasePager<PriceProtectCxForm, CarpaServer.PriceProtect.Proxy.PriceProtectCxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty sfullname shows a fixed label for all subordinate branches instead of a
            // branch name.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRICEPROTECT_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRICEPROTECT_SEARCH_PRINT;
        }

        public void doFilter(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(PriceProtectCxFilterAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject pageValue = action.Form.SaveData();
                Form.grid.Pager.Refresh(pageValue);
            };
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // With no row selected, nothing opens.
            if (row == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
             action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                var Filterpageparam = action.Form.SaveData();
                // Both dates are turned into strings with DateUtils.DateToStr before they are
                // passed on.
                Filterpageparam["startdate"] = DateUtils.DateToStr( Filterpageparam["startdate"]);
                Filterpageparam["enddate"] = DateUtils.DateToStr(Filterpageparam["enddate"]);
               
                var mxaction = ObjectFactory.Create<PageAction>(typeof(PriceProtectCxMxAction));
                
                // Copies run in this order, so for a key present in several sources the later one
                // wins: row values over grid query parameters over the chosen date range. stypeid
                // is then set explicitly from the row.
                Filterpageparam.CopyTo(mxaction.PageParams);
                Form.grid.Pager.QueryParams.CopyTo(mxaction.PageParams);
                 row.CopyTo(mxaction.PageParams);
                mxaction.PageParams["stypeid"] = row.GetValue<string>("stypeid");
               
                mxaction.ExecuteMDI();
            };
        }
        /// <summary>
        /// The hover tip tells the user that a double-click shows the documents for the row's goods
        /// and trading unit.
        /// </summary>
        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipCustomerTraveler sttt = new SetTipCustomerTraveler("双击查看本行商品和往来单位涉及到的单据明细");
            sttt.SetTipCustomer(sender, e);
        }

        public PriceProtectCxAction(PriceProtectCxForm form)
            : base(form)
        {
        }

        public PriceProtectCxAction()
        { }

        protected override PriceProtectCxForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PriceProtectCxForm>("PriceProtect/PriceProtectCx.gaml");
        }
    }
}
