using System;
using Galbenia.Windows.Controls;
using CarpaServer.Start.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Start
{
    /// <summary>
    /// The QP3s edition's start page, as QP2sStartAction: tab activation goes to StartApp; its
    /// doShowPage is empty as QP2sStartAction's is, so the nav buttons wired to it open nothing yet.
    /// </summary>
    public class QP3sStartAction : PageAction<QP3sStartForm, QP3sStartServiceProxy>
    {
        private StartApp _app;

        public QP3sStartAction(QP3sStartForm form)
            : base(form)
        {
        }

        public QP3sStartAction()
        {
        }

        protected override QP3sStartForm CreateForm()
        {
            return GamlReader.LoadForm<QP3sStartForm>("Start/QP3sStart.gaml");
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
