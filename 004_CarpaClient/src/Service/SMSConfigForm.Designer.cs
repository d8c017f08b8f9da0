using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class SMSConfigForm : Form
    {
        #region Variables

        internal DropDownEdit SMSCompany;
        internal TextEdit SMSUserName;
        internal PasswordEdit SMSUserPassword;
        internal Label lblUserName;
        internal Label lblSends;
        internal Label lblBalance;
        internal LinkButton lblurl;
        internal CloseButton btnClose;

        #endregion

        #region IForm Members

        protected override void InitializeAction()
        {
            this.SMSCompany = GetControl<DropDownEdit>("SMSCompany");
            this.SMSUserName = GetControl<TextEdit>("SMSUserName");
            this.SMSUserPassword = GetControl<PasswordEdit>("SMSUserPassword");
            this.lblUserName = GetControl<Label>("lblUserName");
            this.lblSends = GetControl<Label>("lblSends");
            this.lblBalance = GetControl<Label>("lblBalance");
            this.lblurl = GetControl<LinkButton>("lblurl");
            this.btnClose = GetControl<CloseButton>("btnClose");

            SMSConfigAction action = (SMSConfigAction)Action;
            this.Loaded += new EventHandler(action.doLoad);
            GetControl<Button>("__button1").Click += new EventHandler(action.btnZhuCe);
            GetControl<Button>("__button2").Click += new EventHandler(action.btnMoney);
            GetControl<Button>("__button3").Click += new EventHandler(action.btnService);
            GetControl<Button>("__button4").Click += new EventHandler(action.btnTest);
            GetControl<Button>("__button5").Click += new EventHandler(action.btnSave);
            GetControl<Button>("__button6").Click += new EventHandler(action.btnRefesh);
        }
        #endregion
    }
}
