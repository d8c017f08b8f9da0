/*
 * Backs a small search dialog for SMS templates. The form is loaded from its GAML layout,
 * Initialize adds nothing to the base setup, and doConfirm only closes the dialog with OK without
 * saving or sending data here.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Web;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;

namespace CarpaClient.Base
{
    public class SearchSMSTemplateAction
        : PageAction<SearchSMSTemplateForm, SearchSMSTemplateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public SearchSMSTemplateAction(SearchSMSTemplateForm form)
            : base(form)
        {
        }

        public SearchSMSTemplateAction()
        {
        }

        protected override SearchSMSTemplateForm CreateForm()
        {
            return GamlReader.LoadForm<SearchSMSTemplateForm>("Base/SearchSMSTemplate.gaml");
        }
    }
}
