/*
 * Department balance page that adds option, filter and drill-down actions to its grid. doConfig
 * opens a show-zero option dialog and refreshes the pager with that choice as showzero on a copy
 * of the current query. Both drill-downs take the selected row's typeid as the department id, the
 * stypeid page parameter and the grid query's bhys flag. They then open a partner list or a
 * department employee list in an MDI window.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 部门款项余额查询
    /// </summary>
    public class DepYsCxLineAction : PageAction<DepYsCxLineForm, DepYsCxLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfig(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof (ShowCheckZeroAction));
            action.PageParams["showtext"] = "显示部门为零的记录";
            action.ExecuteModal();
            // The dialog saves its choice under the key value; it is passed on as showzero, and
            // the rest of the current query is kept.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject query = Form.grid.Pager.QueryParams.Clone();
                query["showzero"] = action.Form.SaveData()["value"];
                Form.grid.Pager.Refresh(query);
            };
        }

        public void doFilter(object sender, EventArgs e)
        {
            // Filtering is handed to a traveler keyed on department.
            new FilterTraveler("department").Filter(Form.grid);
        }

        public void doShowDwDetail(object sender, EventArgs e)
        {
            IHashObject query = Form.grid.Pager.QueryParams.Clone();
            IHashObject row = Form.grid.SelectedRowData;
            // Both drill-downs do nothing when no row is selected.
            if (row == null)
                return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof (DepYsCxDwListAction));
            action.PageParams["dtypeid"] = row["typeid"];
            // stypeid comes from this page's own parameters, not the grid query, while bhys is
            // taken from the grid query.
            action.PageParams["stypeid"] = PageParams["stypeid"];
            action.PageParams["bhys"] = query["bhys"];
            action.ExecuteMDI();
        }

        public void doShowZyDetail(object sender, EventArgs e)
        {
            IHashObject query = Form.grid.Pager.QueryParams.Clone();
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof (DepEmployeeArApListAction));
            action.PageParams["dtypeid"] = row["typeid"];
            // The employee list gets an empty etypeid and ntype 1 along with the department id.
            action.PageParams["etypeid"] = "";
            action.PageParams["ntype"] = "1";
            action.PageParams["stypeid"] = PageParams["stypeid"];
            action.PageParams["bhys"] = query["bhys"];
            action.ExecuteMDI();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Sets the hover tip for the row under the mouse.
            new SetTipCustomerTraveler("鼠标双击进入往来单位对账").SetTipCustomer(sender, e);
        }

        public DepYsCxLineAction(DepYsCxLineForm form) : base(form)
        {
        }

        public DepYsCxLineAction()
        {
        }

        protected override DepYsCxLineForm CreateForm()
        {
            return GamlReader.LoadForm<DepYsCxLineForm>("Account/DepYsCxLine.gaml");
        }
    }
}
