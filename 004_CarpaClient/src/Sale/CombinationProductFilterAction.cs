namespace CarpaClient.Sale
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Controls.Input.Toolkit;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.CustomException;
    using Carpa.Service.Model;
    using Carpa.Silverlight.Framework.Services;
    using Carpa.Silverlight.Framework.Services.Client;
    using Carpa.Silverlight.Framework.UI.Controls;
    using Carpa.Silverlight.Framework.UI.Dialogs;
    using Carpa.Silverlight.Framework.UI.Menu.Model;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Children;
    using Galbenia.Windows.Controls.DataModel;
    using Galbenia.Windows.Controls.Extensions;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Authority;
    using CarpaClient.Init;
    using CarpaClient.Plug;
    using CarpaClient.Sale;
    using CarpaClient.Sys;
    using CarpaClient.Utils;
    using CarpaServer.Sale.Proxy;
    using Silverlight.Framework.Client.UI.ActivityDialogs;
    
    /// <summary>
    /// Filter dialog for combination products; confirm only closes it, so the caller reads the form
    /// values.
    /// </summary>
    public class CombinationProductFilterAction : ReportBasePager<CombinationProductFilterForm, CombinationProductFilterServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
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
