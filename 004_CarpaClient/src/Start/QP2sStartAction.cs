/*
 * Runs the start page. After base initialization, a StartApp helper is built holding the form and
 * its pcNav navigation control, and tab activation events are passed on to it. Initialize must run
 * before DoActiveTab, since _app is assigned only there and is null until then.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Start.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Stat;
using CarpaClient.Plug;
using System.Windows;
using Galbenia.Windows.Gaml;
using System.Windows.Browser;

namespace CarpaClient.Start
{
    public class QP2sStartAction : PageAction<QP2sStartForm, QP2sStartServiceProxy>
    {
        private StartApp _app;

        public QP2sStartAction(QP2sStartForm form)
            : base(form)
        {
        }

        public QP2sStartAction()
        {
        }

        protected override QP2sStartForm CreateForm()
        {
            return GamlReader.LoadForm<QP2sStartForm>("Start/QP2sStart.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            _app = new StartApp { pcNav = Form.pcNav, form = Form };
        }

        public void DoActiveTab(object sender, EventArgs e)
        {
            _app.DoActiveTab(sender, e);
        }

        public void doShowPage(object sender, EventArgs e)
        {
        }
    }
}
