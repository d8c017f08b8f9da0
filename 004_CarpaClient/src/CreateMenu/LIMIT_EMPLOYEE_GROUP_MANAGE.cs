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
    /// LIMIT_EMPLOYEE_GROUP_MANAGE
    /// </summary>
    public class LIMIT_EMPLOYEE_GROUP_MANAGE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // The user group list takes no parameters, so this overload of doExecuteMDI is used
            // without a parms object.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.UserGroupListAction)), _Form);
        }
    }
}

#pragma warning restore 1591
