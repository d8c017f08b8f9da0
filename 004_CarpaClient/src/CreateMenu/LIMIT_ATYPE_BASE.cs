#pragma warning disable 1591

namespace CarpaClient.CreateMenu {
    using CarpaClient.Plug;
    using Beetle.Sl.Controls;
    using CarpaClient;
    using CarpaClient.AppCallBack;
    using System.ComponentModel.Design;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.ServiceModel;
    using System.Windows.Printing;
    using System.Windows.Graphics;
    using CarpaServer.Proxy;
    using CarpaClient.Utils;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.XiWa;
    using Galbenia.Windows.Controls.Eventer;
    using Galbenia.Windows.Controls.EventArgs;
    using Carpa.Data;
    using Carpa;
    using Carpa.Collections;
    
    
    /// <summary>
    /// LIMIT_ATYPE_BASE
    /// </summary>
    public class LIMIT_ATYPE_BASE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // Opens the account list directly with no parameters, so the page uses its own default
            // parent and filter.
            PageAction page1;
            page1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.Ac_AccountListAction));
            page1.ExecuteMDI();
        }
    }
}

#pragma warning restore 1591
