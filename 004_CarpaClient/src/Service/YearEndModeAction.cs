/*
 * Drives the year-end mode page. The form is loaded from its GAML layout when created, and
 * initialization only runs the base page action setup. The explain handler builds a YearEndAction
 * page through the object factory and shows it as a modal dialog.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;
using System;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Windows.Browser;
namespace CarpaClient.Service
{
    public class YearEndModeAction : PageAction<YearEndModeForm, YearEndModeServiceProxy>
    {
        public YearEndModeAction(YearEndModeForm form)
            : base(form)
        {
        }

        public YearEndModeAction()
        {
        }

        protected override YearEndModeForm CreateForm()
        {
            return GamlReader.LoadForm<YearEndModeForm>("Service/YearEndMode.gaml");
        }

        #region Initialize
        public override void Initialize()
        {
            base.Initialize();
       }
        #endregion Initialize
        public void DoExplain(object sender, EventArgs e)
        {
            // The new page is typed only as PageAction, so nothing beyond showing it modally is
            // used here.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(YearEndAction));
            action.ExecuteModal();
        }
        public void confirm(object sender, EventArgs e)
        {
        }
    }
}
