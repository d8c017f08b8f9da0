/*
 * Backs a stock-distribution query input form. On confirm it can save the entries as the default
 * scheme. If the page parameter "notre" is 1, it only closes, leaving the caller to use the form.
 * Otherwise it opens the distribution list page in the MDI area with the entered criteria, then
 * closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using CarpaClient;

namespace CarpaClient.Stock
{
    public class StockDistributingQueryAction : ReportBasePager<StockDistributingQueryForm, StockDistributingQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // The scheme is saved only when the user config asks for input to be kept.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // GetValue<int> reads the flag, and any value other than 1 takes the path that opens
            // the list page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                // The list page receives a Clone of the saved form data, not the object SaveData
                // returned.
                IHashObject searchData = Form.SaveData().Clone();
                PageAction inpage = ObjectFactory.Create<PageAction>(typeof(StockDistributingQueryListAction));
                inpage.PageParams = searchData;
                inpage.ExecuteMDI();
                Form.DoOk();
            }
        }

        public StockDistributingQueryAction(StockDistributingQueryForm form) : base(form)
        {
        }

        public StockDistributingQueryAction()
        {
        }

        protected override StockDistributingQueryForm CreateForm()
        {
            return GamlReader.LoadForm<StockDistributingQueryForm>("Stock/StockDistributingQuery.gaml");
        }
    }
}
