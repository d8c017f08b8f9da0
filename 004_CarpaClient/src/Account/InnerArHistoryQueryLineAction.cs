/*
 * Shows a history query grid. It takes its end date from the page parameters, shows row tooltips,
 * and opens an InnerArQueryDetailAction page for the selected row.
 */
#pragma warning disable 1591
using System;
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
    public class InnerArHistoryQueryLineAction : Galbenia.Windows.Controls.PageAction<InnerArHistoryQueryLineForm, CarpaServer.Account.Proxy.InnerArHistoryQueryLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // ToString is called on enddate without a null check, so the page that opens this one
            // is expected to supply that parameter.
            Form.enddate.Text = PageParams["enddate"].ToString();
        }
public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new CarpaClient.SetTipListTraveler().Set(sender, e);
        }
        public void doShowDetail(object sender, EventArgs e)
        {

            // Hands the traveler the field names stypeid and typeid, together with a new detail
            // action created through the plug factory on each call.
            new DetailTwoTraveler("stypeid", "typeid").ShowDetail(Form.grid, CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Account.InnerArQueryDetailAction)));
        }

        public InnerArHistoryQueryLineAction(InnerArHistoryQueryLineForm form)
            : base(form)
        {
        }

        public InnerArHistoryQueryLineAction()
        {
        }

        protected override InnerArHistoryQueryLineForm CreateForm()
        {
            return GamlReader.LoadForm<InnerArHistoryQueryLineForm>("Account/InnerArHistoryQueryLine.gaml");
        }
    }
}
