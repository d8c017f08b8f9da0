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
    /// LIMIT_COMMON_EXPANDCOM_EXP
    /// </summary>
    public class LIMIT_COMMON_EXPANDCOM_EXP : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // This is the same page as the comment menu. Here "ntype" = "exp" selects the other
            // variant.
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // Only the ntype value separates this menu from the comment menu.
            parms["ntype"] = "exp";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Base.ExpAndCommentAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
