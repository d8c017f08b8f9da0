using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// Closes a bank account (Te_BankAccountListAction.doCancel opens it with the account's id,
    /// createdate and the default destroydate): OK saves the closing date and reason, and the
    /// form's Ok tells the list to refresh.
    /// </summary>
    public class Te_BankAccount_ClosedAction : PageAction<Te_BankAccount_ClosedForm, Te_BankAccount_ClosedServiceProxy>
    {
        public Te_BankAccount_ClosedAction(Te_BankAccount_ClosedForm form)
            : base(form)
        {
        }

        public Te_BankAccount_ClosedAction()
            : base()
        {
        }

        protected override Te_BankAccount_ClosedForm CreateForm()
        {
            return GamlReader.LoadForm<Te_BankAccount_ClosedForm>("Base/Te_BankAccount_Closed.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.DataSource = PageParams;
        }

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            Service.Save(data, delegate(int result)
            {
                if (result == 1)
                {
                    MessageBox.Show("销户成功!", delegate
                    {
                        Form.DoOk();
                    });
                }
            });
        }
    }
}
