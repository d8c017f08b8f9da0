/*
 * A menu entry that opens CarpaClient.Base.UserGroupListAction through
 * ActionFormEvent.doExecuteMDI, with the inherited _Form as the owning form.
 */
#pragma warning disable 1591

namespace CarpaClient.CreateMenu {
    using CarpaClient.Plug;
    using CarpaClient;
    using System.ComponentModel.Design;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using CarpaServer.Proxy;
    using CarpaClient.Utils;
    using Galbenia.Windows.Controls;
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
            // No parameter object is passed, so the list page opens with its own defaults.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.UserGroupListAction)), _Form);
        }
    }
}

#pragma warning restore 1591
