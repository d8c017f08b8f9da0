/*
 * A menu entry that opens CarpaClient.Base.ItemClassifyAction as an MDI page through
 * ActionFormEvent, passing a fixed stypeid.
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
    /// LIMIT_ITEMTYPE_CLASSIFY
    /// </summary>
    public class LIMIT_ITEMTYPE_CLASSIFY : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // The value "00001" is hard-coded, the same one the non-A8 fixed business type entry
            // passes, and is not read from MainAction.DefaultStypeId.
            parms["stypeid"] = "00001";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.ItemClassifyAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
