/*
 * Page action for a form loaded from Account/QryDataOptionRB.gaml. Initialize adds nothing beyond
 * the base setup, and the one handler, doOk, passes the confirm event straight to the form's own
 * DoOk method.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class QryDataOptionRBAction : PageAction<QryDataOptionRBForm, QryDataOptionRBServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        internal void doOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public QryDataOptionRBAction(QryDataOptionRBForm form) : base(form) { }

        public QryDataOptionRBAction(){}

        protected override QryDataOptionRBForm CreateForm()
        {
            return GamlReader.LoadForm<QryDataOptionRBForm>("Account/QryDataOptionRB.gaml");
        }
    }
}
