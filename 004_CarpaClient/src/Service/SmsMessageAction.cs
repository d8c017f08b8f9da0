/*
 * Saves the form's data through the service proxy and shows a success or failure message, closing
 * the form afterwards. The form itself is built from a gaml layout by CreateForm.
 */
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Selector;
using System;
using Carpa.Net;


namespace CarpaClient.Service
{
    public class SmsMessageAction : PageAction<SmsMessageForm, SmsMessageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject ho = Form.SaveData();

            Service.Save(ho, (re) =>
            {
                // A return code of 0 shows the success text and any other value shows the failure
                // text. Close runs only in the message box callback, so the form stays open until
                // the message is dismissed.
                MessageBox.Show(re == 0 ? "保存成功" : "保存失败！", () =>
                {
                    Form.Close();
                });
            });
        }

        public SmsMessageAction(SmsMessageForm form)
            : base(form)
        {
        }

        public SmsMessageAction()
        {
        }

        protected override SmsMessageForm CreateForm()
        {
            return GamlReader.LoadForm<SmsMessageForm>("Service/SmsMessage.gaml");
        }
    }
}
