/*
 * Runs a grid page with one line per btype. From a line it can open a DepYsCxDwDetailAction page,
 * and it can show row tooltips and filter on btype. It also lets the user toggle rows with a zero
 * amount: a modal config page opens, and its Ok reruns the grid pager with the current query
 * parameters plus a showzero value.
 */
#pragma warning disable 1591
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    public class DepYsCxDwLineAction : Galbenia.Windows.Controls.PageAction<DepYsCxDwLineForm, CarpaServer.Account.Proxy.DepYsCxDwLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }
public void doShowDetail(object sender, EventArgs e)
        {
            // Hands the traveler the field names btypeid and typeid, together with a newly created
            // detail action built through the plug factory.
            new DetailTwoTraveler("btypeid", "typeid").ShowDetail(Form.grid, CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Account.DepYsCxDwDetailAction)));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new CarpaClient.SetTipLineTraveler().Set(sender, e);
        }
        public void doFilter(object sender, EventArgs e)
        {
            new FilterTraveler("btype").Filter(Form.grid);
        }
        public void doConfig(object sender, EventArgs e)
        {
            // The config page receives its checkbox caption through the showtext page parameter.
            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(ShowCheckZeroAction));
            action.PageParams["showtext"] = "显示往来单位应收为零的记录";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The current pager parameters are cloned and only showzero is replaced, so the
                // other filters already in force survive the refresh.
                IHashObject hash = Form.grid.Pager.QueryParams.Clone();
                // The new flag is taken from the config form's saved data under the key value.
                hash["showzero"] = action.Form.SaveData()["value"];
                Form.grid.Pager.Refresh(hash);
            };
        }

        public DepYsCxDwLineAction(DepYsCxDwLineForm form)
            : base(form)
        {
        }

        public DepYsCxDwLineAction()
        {
        }

        protected override DepYsCxDwLineForm CreateForm()
        {
            return GamlReader.LoadForm<DepYsCxDwLineForm>("Account/DepYsCxDwLine.gaml");
        }
    }
}
