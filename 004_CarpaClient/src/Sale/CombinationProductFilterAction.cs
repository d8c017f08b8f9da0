/*
 * Filter page for combination products. It loads its layout from
 * Sale/CombinationProductFilter.gaml, and confirming only closes the form with DoOk. It opens no
 * report and passes on no parameters itself.
 */
namespace CarpaClient.Sale
{
    using System;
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
    using CarpaClient.Sale;
    using CarpaClient.Utils;
    using CarpaServer.Sale.Proxy;
    
    public class CombinationProductFilterAction : ReportBasePager<CombinationProductFilterForm, CombinationProductFilterServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
        /// <summary>
        /// Only calls DoOk. No scheme is saved and no target page is created here.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }
        
        public CombinationProductFilterAction(CombinationProductFilterForm form) : 
                base(form)
        {
        }
        
        public CombinationProductFilterAction()
        {
        }
        
        protected override CombinationProductFilterForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationProductFilterForm>("Sale/CombinationProductFilter.gaml");
        }
    }
}
