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
    /// LIMIT_OM_QuestionReply
    /// </summary>
    internal class LIMIT_OM_QuestionReply : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // An empty parms object is passed. The question-reply list opens as an MDI child of
            // _Form.
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            new ActionFormEvent().doExecuteMDI(ObjFty.New<CarpaClient.Base.OM_QuestionReplyListAction>(), parms, _Form);
        }
    }
}

#pragma warning restore 1591
