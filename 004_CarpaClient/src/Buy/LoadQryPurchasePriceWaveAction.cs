using System;
using System.IO.IsolatedStorage;

using Carpa.Collections;
using Carpa.Data;
using Carpa.Extension;
using Carpa.Handlers;
using Carpa.IO;
using Carpa.Language;
using Carpa.Net;
using Carpa.Text;
using Carpa.Toolkit;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Extensions;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Utility;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Graphics;
using System.Windows.Printing;
using System.Windows.Resources;
using Carpa.AOP.CallHandler;
using Galbenia.Windows.Localization;
using Galbenia.Windows.Particular;

using CarpaServer.Buy.Proxy;
using CarpaClient.Selector;
using CarpaServer.Basic.Proxy;
using CarpaClient.Controls;

namespace CarpaClient.Buy
{
    /// <summary>
    /// Purchase price trend query screen.
    /// </summary>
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
            // Only the end date is checked here; the start date and the order of the two dates are
            // not.
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            IHashObject queryParams = Form.SaveData();
            // The grid is looked up by name and its pager is refreshed with the form values as
            // query parameters.
            Form.GetControl<DataGrid>("QryPurchasePriceWaveGrid").Pager.Refresh(queryParams);
            
        }
    }
}
