/*
 * Opens the line template list page, whose form is loaded from Account/LineTemplateList.gaml;
 * Initialize only runs the base setup, and the class adds no handlers of its own.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class LineTemplateListAction : PageAction<LineTemplateListForm, CarpaServer.Account.Proxy.LineTemplateListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public LineTemplateListAction(LineTemplateListForm form)
            : base(form)
        {
        }

        public LineTemplateListAction()
        {
        }

        protected override LineTemplateListForm CreateForm()
        {
            return GamlReader.LoadForm<LineTemplateListForm>("Account/LineTemplateList.gaml");
        }
    }
}
