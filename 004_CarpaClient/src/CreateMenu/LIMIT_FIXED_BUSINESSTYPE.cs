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
    /// LIMIT_FIXED_BUSINESSTYPE
    /// </summary>
    public class LIMIT_FIXED_BUSINESSTYPE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // Product "A8" opens a modal condition page first. Every other product goes straight
            // to the list, pinned to branch "00001".
            if ((AppUtilsClient.produceName == "A8"))
            {
                PageAction page1;
                page1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.AssetBusinessTypeConditionAction));
                page1.ExecuteModal();
            }
            else {
                Carpa.Collections.IHashObject parms;
                parms = new Carpa.Collections.HashObject();
                // Branch id and full name are sent as a pair. Change both together so the list
                // header matches the filtered data.
                parms["stypeid"] = "00001";
                parms["stypefullname"] = "默认分支机构";
                // _Form is passed so the MDI page opens under the menu's host form.
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.AssetBusinessTypeListAction)), parms, _Form);
            }
        }
    }
}

#pragma warning restore 1591
