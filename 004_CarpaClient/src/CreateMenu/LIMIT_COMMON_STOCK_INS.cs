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
    /// LIMIT_COMMON_STOCK_INS
    /// </summary>
    internal class LIMIT_COMMON_STOCK_INS : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // An empty parms object is passed so the parameterised overload of doExecuteModal is
            // used.
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // The selector opens modally over _Form.
            new ActionFormEvent().doExecuteModal(ObjFty.New<CarpaClient.Base.OM_PtypeClassManageSeletorAction>(), parms, _Form);
        }
    }
}

#pragma warning restore 1591
