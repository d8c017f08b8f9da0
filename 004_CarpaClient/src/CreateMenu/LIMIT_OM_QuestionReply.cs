/*
 * An internal menu entry that opens CarpaClient.Base.OM_QuestionReplyListAction as an MDI page,
 * created through ObjFty.New<T>().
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
    /// LIMIT_OM_QuestionReply
    /// </summary>
    internal class LIMIT_OM_QuestionReply : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // An empty HashObject is passed rather than no parameter object at all, so the page
            // receives a parameter set with no keys in it.
            new ActionFormEvent().doExecuteMDI(ObjFty.New<CarpaClient.Base.OM_QuestionReplyListAction>(), parms, _Form);
        }
    }
}

#pragma warning restore 1591
