/*
 * Shows a freight-download prompt. On confirmation, everything entered on the form becomes the
 * PageParams of a detail page, which opens as an MDI page, and then the prompt closes.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient;
using Galbenia.Common;
using Carpa.Net;
using CarpaServer.ShopExchange.Proxy;

namespace CarpaClient.ShopExchange
{
    public class EshopFreightDownloadAction : PageAction<EshopFreightDownloadForm, CarpaServer.ShopExchange.Proxy.EshopFreightDownloadServiceProxy>
    {

        public EshopFreightDownloadAction(EshopFreightDownloadForm form)
            : base(form)
        {

        }
        public EshopFreightDownloadAction()
            : base()
        {

        }

        protected override EshopFreightDownloadForm CreateForm()
        {
            return GamlReader.LoadForm<EshopFreightDownloadForm>("ShopExchange/EshopFreightDownload.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    //确认下载
        public void DoDownLoad(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(EshopFreightDownloadDetailAction));
            var data = this.Form.SaveData();
            // The detail page's PageParams are replaced by the form data object itself.
            action.PageParams = data;
            action.ExecuteMDI();
            // The prompt closes only after the detail page has been launched.
            this.Form.Close();


        }   
    }
}
