/*
 * Shows a confirmation page for deleting one account set, putting the set's full name from the
 * "fullname" page parameter into the form's label. OK asks the service to delete the set by
 * "realdbname" and "fullname", and the service's boolean answer comes back to DoBack. DoBack shows
 * a success or failure message box. Only after the success box is closed does
 * DoMessageBoxShowClosed complete the form with DoOk, so a failed delete leaves the page open.
 * Cancel just closes the form.
 */
using System;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public class DeleteAccountAction : PageAction<DeleteAccountForm, DeleteAccountServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.lable.Label = "删除账套：【" + PageParams.GetValue<string>("fullname") + "】";
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // Both parameters fall back to an empty string when absent, so the request is still
            // sent; the result arrives later through the DoBack callback, not as a return value.
            this.Service.DelAccount(PageParams.GetValue<string>("realdbname", String.Empty), PageParams.GetValue<string>("fullname", String.Empty), DoBack);
        }

        internal void DoCancel(object sender, EventArgs e)
        {
            this.Form.Close();
        }

        public DeleteAccountAction(DeleteAccountForm form)
            : base(form)
        {
        }
        public DeleteAccountAction()
            : base()
        {
        }

        protected override DeleteAccountForm CreateForm()
        {
            return GamlReader.LoadForm<DeleteAccountForm>("DeleteAccount.gaml");
        }

        private void DoBack(bool Result)
        {
            if (Result)
            {
                MessageBox.Show("账套【" + PageParams.GetValue<string>("fullname") + "】删除成功！", DoMessageBoxShowClosed);
            }
            else
            {
                MessageBox.Show("账套【" + PageParams.GetValue<string>("fullname") + "】删除失败！");
            }
        }

        private void DoMessageBoxShowClosed()
        {
            this.Form.DoOk();
        }
    }

}
