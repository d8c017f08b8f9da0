/*
 * Binds StartBlankForm to StartBlankServiceProxy through the PageAction base, taking either a
 * supplied form or one loaded from StartBlank.gaml.
 */
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;

namespace CarpaClient
{
    public class StartBlankAction : PageAction<StartBlankForm, StartBlankServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public StartBlankAction(StartBlankForm form)
            : base(form)
        {
        }

        public StartBlankAction()
        {
        }

        protected override StartBlankForm CreateForm()
        {
            // The form's layout comes from the StartBlank.gaml markup rather than being built in
            // code.
            return GamlReader.LoadForm<StartBlankForm>("StartBlank.gaml");
        }
    }

}
