/*
 * Runs a purchase price query page. After the layout loads, ShowData requires an end date and then
 * refreshes the QryPurchasePriceWaveGrid pager with the form's saved values as query parameters.
 */
using System;
using System.IO.IsolatedStorage;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Resources;

using CarpaServer.Buy.Proxy;
using CarpaClient.Selector;
using CarpaClient.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Buy
{
    public class LoadQryPurchasePriceWaveAction : PageAction<LoadQryPurchasePriceWaveForm, LoadQryPurchasePriceWaveServiceProxy>
    {
        public LoadQryPurchasePriceWaveAction(LoadQryPurchasePriceWaveForm form)
            : base(form)
        {
        }

        public LoadQryPurchasePriceWaveAction()
        {
        }

        protected override LoadQryPurchasePriceWaveForm CreateForm()
        {
            return GamlReader.LoadForm<LoadQryPurchasePriceWaveForm>("Buy/LoadQryPurchasePriceWave.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        //统计
        internal void ShowData(object sender, EventArgs e)
        {
            // Only the end date is required here, and no start date or range order is checked;
            // when it is missing a message is shown and no query runs.
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            IHashObject queryParams = Form.SaveData();
            // The grid is found by name, so the name in the layout file must match this string.
            Form.GetControl<DataGrid>("QryPurchasePriceWaveGrid").Pager.Refresh(queryParams);
            
        }
    }
}
