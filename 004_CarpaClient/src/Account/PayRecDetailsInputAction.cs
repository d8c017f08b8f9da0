/*
 * Collects the criteria for the payment and receipt details report. Both dates start at
 * SysData.CruDate, the branch and currency panels follow the system flags, and the currency list
 * starts at its first entry. On confirm, the parameter notre decides whether the form simply
 * raises Ok for the page that opened it or opens PayRecDetailsAction itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Common;


namespace CarpaClient.Account
{
    public class PayRecDetailsInputAction : ReportBasePager<PayRecDetailsInputForm, PayRecDetailsInputServiceProxy>
    {
        #region frame
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.CruDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.CPanel.IsVisible = SysData.IsForeignCurrency;
            Form.accurrency.SelectedIndex = 0;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // With notre equal to 1, the saved data is not passed on here. DoOk lets the calling
            // page read the form itself, which is the pattern other pages use when they set
            // "notre" before ExecuteModal.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PayRecDetailsAction)), data, Form);
            }
        }


        #endregion

        #region constructor

        public PayRecDetailsInputAction(PayRecDetailsInputForm form) : base(form) { }

        public PayRecDetailsInputAction() { }

        protected override PayRecDetailsInputForm CreateForm()
        {
            return GamlReader.LoadForm<PayRecDetailsInputForm>("Account/PayRecDetailsInput.gaml");
        }
        #endregion
    }
}
