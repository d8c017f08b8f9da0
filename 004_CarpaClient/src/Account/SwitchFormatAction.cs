/*
 * Loads the form for this page from the "Account/SwitchFormat.gaml" layout and adds no behaviour
 * of its own beyond the base page action and its service proxy.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
    public class SwitchFormatAction : PageAction<SwitchFormatForm, SwitchFormatServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public SwitchFormatAction(SwitchFormatForm form)
            : base(form)
        {
        }

        public SwitchFormatAction()
        {
        }

        protected override SwitchFormatForm CreateForm()
        {
            // The path is resolved by GamlReader; both constructors rely on this override to build
            // the form.
            return GamlReader.LoadForm<SwitchFormatForm>("Account/SwitchFormat.gaml");
        }
    }
}
