/*
 * Opens a page whose form is loaded from the DoubleCheck/SecurityHelp.gaml layout; the action adds
 * nothing to the base PageAction initialization.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.DoubleCheck.Proxy;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.DoubleCheck
{
    public class SecurityHelpAction:PageAction<SecurityHelpForm,SecurityHelpServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
		public SecurityHelpAction(SecurityHelpForm form)
            : base(form)
		{
		}

		public SecurityHelpAction()
		{
		}

		protected override SecurityHelpForm CreateForm()
		{
			return GamlReader.LoadForm<SecurityHelpForm>("DoubleCheck/SecurityHelp.gaml");
		}
    }
}
