/*
 * Handles a grid page of employee lines. It opens a detail page for a row, shows row tips on
 * hover, applies an employee filter, and reloads the grid with a show-zero option picked in a
 * modal dialog. Each handler hands off to a helper traveler object or a child PageAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Common;
using Carpa.Net;

using CarpaServer.Account.Proxy;
using CarpaClient.Print;
using CarpaServer.Plug;

namespace CarpaClient.Account
{
    public class DepEmployeeArApLineAction : PageAction<DepEmployeeArApLineForm, DepEmployeeArApLineServiceProxy>
    {
        #region go
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 显示详单事件
        public void doShowDetail(object sender, EventArgs e)
        {
            // The traveler gets the key field names etypeid and typeid, the grid, and a new detail
            // action to show.
            DetailTwoTraveler traveler = new DetailTwoTraveler("etypeid", "typeid");
            traveler.ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(DepEmployeeArApDetailAction)));
        }
        #endregion

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipLineTraveler traveler1 = new SetTipLineTraveler();
            traveler1.Set(sender, e);
        }

        public void doFilter(object sender, EventArgs e)
        {
            (new FilterTraveler("employee")).Filter(this.Form.grid);
        }

        public void doConfig(object sender, EventArgs e)
        {

            PageAction action12 = ObjectFactory.Create<PageAction>(typeof(ShowCheckZeroAction));
            // The prompt is built from repname, so its wording follows the amount type the page
            // shows.
            action12.PageParams["showtext"] = "显示职员应" + this.Form.repname.Value.ToString() + "为零的记录";
            action12.ExecuteModal();
            action12.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // Cloning keeps the current query parameters and adds or replaces only showzero,
                // so other filters survive the reload.
                IHashObject pageParams = this.Form.grid.Pager.QueryParams.Clone();
                pageParams["showzero"] = action12.Form.SaveData()["value"];
                this.Form.grid.Pager.Refresh(pageParams);
            };
        }
        #region 构造

        public DepEmployeeArApLineAction(DepEmployeeArApLineForm form)
            : base(form)
        {
        }

        public DepEmployeeArApLineAction()
        {
        }

        #endregion

        protected override DepEmployeeArApLineForm CreateForm()
        {
            return GamlReader.LoadForm<DepEmployeeArApLineForm>("Account/DepEmployeeArApLine.gaml");
        }
    }
}
