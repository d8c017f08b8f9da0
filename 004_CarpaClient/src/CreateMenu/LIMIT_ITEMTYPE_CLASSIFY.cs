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
    /// LIMIT_ITEMTYPE_CLASSIFY
    /// </summary>
    public class LIMIT_ITEMTYPE_CLASSIFY : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // The item classification page is scoped to branch "00001", the same fixed branch the
            // asset business type list uses.
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // stypeid limits which branch's classes are shown.
            parms["stypeid"] = "00001";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.ItemClassifyAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
