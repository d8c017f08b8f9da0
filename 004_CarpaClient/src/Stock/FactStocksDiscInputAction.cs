/*
 * Filter page that opens FactStocksDiscListAction. When saveinput is on, confirm first saves the
 * input as the default scheme. With notre 1 it only closes the form. Otherwise it clones the saved
 * form data into the list page's params, opens that page in an MDI window and then closes the
 * form.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Init;
    using CarpaClient.Plug;
    using CarpaClient.Stock;
    using CarpaClient.Utils;
    using CarpaClient.Vch;
    using CarpaServer.Stock.Proxy;
    
    public class FactStocksDiscInputAction : ReportBasePager<FactStocksDiscInputForm, FactStocksDiscInputServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
        internal void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // Only the value 1 counts here. A notre key with any other value still opens the list
            // page.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                // The clone, not the form's live data, is handed to the list page.
                IHashObject hashObject = this.Form.SaveData().Clone();
                PageAction params1 = ObjectFactory.Create<PageAction>(typeof(FactStocksDiscListAction), new object[0]);
                params1.PageParams = hashObject;
                params1.ExecuteMDI();
                this.Form.DoOk();
            }
        }
        
        public FactStocksDiscInputAction(FactStocksDiscInputForm form) : 
                base(form)
        {
        }
        
        public FactStocksDiscInputAction()
        {
        }
        
        protected override FactStocksDiscInputForm CreateForm()
        {
            return GamlReader.LoadForm<FactStocksDiscInputForm>("Stock/FactStocksDiscInput.gaml");
        }
    }
}
