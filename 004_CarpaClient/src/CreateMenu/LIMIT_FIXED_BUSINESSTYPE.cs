/*
 * A menu entry that chooses its page by AppUtilsClient.produceName. When produceName is exactly
 * "A8", it opens AssetBusinessTypeConditionAction modally. For any other value it opens
 * AssetBusinessTypeListAction as an MDI page with a fixed branch.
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
    /// LIMIT_FIXED_BUSINESSTYPE
    /// </summary>
    public class LIMIT_FIXED_BUSINESSTYPE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // The comparison is an exact, case-sensitive string match, so any other text,
            // including null, takes the else branch.
            if ((AppUtilsClient.produceName == "A8"))
            {
                PageAction page1;
                page1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.AssetBusinessTypeConditionAction));
                // This path calls ExecuteModal directly, with no parameters and no _Form.
                page1.ExecuteModal();
            }
            else {
                Carpa.Collections.IHashObject parms;
                parms = new Carpa.Collections.HashObject();
                // The branch id "00001" and its display name are fixed here instead of being read
                // from MainAction.DefaultStypeId.
                parms["stypeid"] = "00001";
                parms["stypefullname"] = "默认分支机构";
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.AssetBusinessTypeListAction)), parms, _Form);
            }
        }
    }
}

#pragma warning restore 1591
