/*
 * Drives a department-level list page whose handlers each open another page: a modal dialog that
 * toggles zero-value departments and then re-queries the grid, a column filter, and two drill-down
 * windows. Both drill-downs pass the selected row's typeid as dtypeid, the page's own stypeid and
 * the bhys value from the grid's current query.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Utils;
    using CarpaServer;
    using CarpaServer.Account;
    using CarpaServer.Common;
    using CarpaServer.Account.Proxy;
    using System.Windows;

    public class DepYfCxLineAction : PageAction<DepYfCxLineForm, DepYfCxLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfig(Object sender, EventArgs e)
        {
            // The dialog receives its caption through PageParams, and its Ok handler below reads
            // the choice back from the dialog form's saved data under the key value.
            var action = ObjectFactory.Create<PageAction>(typeof(ShowCheckZeroAction));
            action.PageParams["showtext"] = "显示部门为零的记录";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // Works on a clone of the pager's current parameters, so filters already applied
                // carry over and only showzero is replaced before the refresh.
                var queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["showzero"] = action.Form.SaveData()["value"];
                Form.grid.Pager.Refresh(queryParams);
            };
        }
        public void doFilter(object sender, EventArgs e)
        {
            new FilterTraveler("department").Filter(Form.grid);
        }
        public void doShowDwDetail(object sender, EventArgs e)
        {
            var queryParams = Form.grid.Pager.QueryParams.Clone();
            var selectedData = Form.grid.SelectedRowData;
            // With no row selected the handler returns without opening anything.
            if (selectedData == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DepYfCxDwListAction));
            action.PageParams["dtypeid"] = selectedData["typeid"];
            action.PageParams["stypeid"] = this.PageParams["stypeid"];
            // bhys comes from the grid's live query rather than PageParams, so the drill-down
            // matches the filter currently shown.
            action.PageParams["bhys"] = queryParams["bhys"];

            action.ExecuteMDI();
        }

        public void doShowZyDetail(object sender, EventArgs e)
        {
            var queryParams = Form.grid.Pager.QueryParams.Clone();
            var selectedData = Form.grid.SelectedRowData;
            if (selectedData == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DepEmployeeArApListAction));
            action.PageParams["dtypeid"] = selectedData["typeid"];
            // Same parameters as the unit drill-down, plus a blank etypeid and the fixed ntype
            // value passed to the employee list page.
            action.PageParams["etypeid"] = "";
            action.PageParams["ntype"] = "2";
            action.PageParams["stypeid"] = this.PageParams["stypeid"];
            action.PageParams["bhys"] = queryParams["bhys"];

            action.ExecuteMDI();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Shows the hover tip text on each row the mouse enters.
            new SetTipCustomerTraveler("鼠标双击进入往来单位对账").SetTipCustomer(sender, e);
        }

        public DepYfCxLineAction(DepYfCxLineForm form) : base(form) { }
        public DepYfCxLineAction() { }
        /// <summary>
        /// The form layout is read from the gaml markup at this path.
        /// </summary>
        protected override DepYfCxLineForm CreateForm() { return GamlReader.LoadForm<DepYfCxLineForm>("Account/DepYfCxLine.gaml"); }
    }
}
