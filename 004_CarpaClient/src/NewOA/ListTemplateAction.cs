/*
 * Page action for a list template form that adds no behaviour of its own. Initialize only calls
 * the base class, and CreateForm loads the NewOA/ListTemplate.gaml layout.
 */
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// PageAction: NewOA.ListTemplateAction
    /// </summary>
    public class ListTemplateAction : PageAction<ListTemplateForm>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        #region Contructor
        public ListTemplateAction(ListTemplateForm form)
            : base(form)
        {
        }

        public ListTemplateAction()
        {
        }
        #endregion
        protected override ListTemplateForm CreateForm()
        {
            return GamlReader.LoadForm<ListTemplateForm>("NewOA/ListTemplate.gaml");
        }
    }
}
