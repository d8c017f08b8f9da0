/*
 * Page action for the form loaded from NewOA/BBS_PersonalSend.gaml; it adds no behaviour beyond
 * the base PageAction setup in Initialize.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using Galbenia.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace CarpaClient.NewOA
{
    public class BBS_PersonalSendAction : PageAction<BBS_PersonalSendForm,BBS_PersonalSendServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
 
        }     
       
       

        public BBS_PersonalSendAction(BBS_PersonalSendForm form)
            : base(form)
        {
        }

        public BBS_PersonalSendAction()
        {
        }

        /// <summary>
        /// Parses the GAML layout into a typed form; the form-taking constructor passes an existing
        /// form to the base class.
        /// </summary>
        protected override BBS_PersonalSendForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_PersonalSendForm>("NewOA/BBS_PersonalSend.gaml");
        }
    }
}
