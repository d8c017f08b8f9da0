/*
 * Adds an SMS signature. DoConfirmClick trims the entered text and raises an error if it is empty.
 * It then sends the signature with the "apikey" from PageParams, defaulting to an empty string.
 * The service reply is always shown to the user, and the form closes with OK only when the reply
 * is exactly "新增成功". strSign keeps the last submitted text so that callers can read it.
 */
using CarpaServer.SMS.Proxy;
using System;
using System.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;


namespace CarpaClient.SMS
{
    public class AddNewSignAction : PageAction<AddNewSignForm, AddNewSignServiceProxy>
    {
        public string strSign;
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            strSign = Form.Sign.Text.Trim();
            UIUtils.CheckError(CustomString.Empty(strSign), "新增签名为空！");
            Service.AddSMSSign(PageParams.GetValue<string>("apikey", ""), strSign, delegate(string strReturn)
            {
                Galbenia.Windows.Common.MessageBox.Show(strReturn);
                if (strReturn == "新增成功")
                {
                    Form.DoOk();
                }
            });
        }

        public AddNewSignAction(AddNewSignForm form)
            : base(form)
        {
        }

        public AddNewSignAction()
        {
        }

        protected override AddNewSignForm CreateForm()
        {
            // The form layout is loaded from the SMS/AddNewSign.gaml file.
            return GamlReader.LoadForm<AddNewSignForm>("SMS/AddNewSign.gaml");
        }
    }
}
