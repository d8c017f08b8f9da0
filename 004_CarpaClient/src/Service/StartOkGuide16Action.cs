/*
 * Drives one page of the start-up guide. Initialize enables the start button only when the user
 * holds LIMIT_START, and doStart opens the account-creation page modally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
namespace CarpaClient.Service
{
    public class StartOkGuide16Action : PageAction<StartOkGuide16Form, StartOkGuide16ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.btnSTART.IsEnabled = Limit.LIMIT_START;
        }
        public void doStart(object sender, EventArgs e)
        {
            // Each call builds a fresh CreateAccountAction through ObjectFactory, so every press
            // opens a new modal page.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CreateAccountAction));
            action.ExecuteModal();
        }
        public StartOkGuide16Action(StartOkGuide16Form form)
            : base(form)
        {

        }
        public StartOkGuide16Action()
            : base()
        {

        }

        protected override StartOkGuide16Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide16Form>("Service/StartOkGuide16.gaml");
        }

    }
}
