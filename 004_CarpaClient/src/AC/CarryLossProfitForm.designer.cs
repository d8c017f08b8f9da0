namespace CarpaClient.AC
{
    using Galbenia.Windows.Controls;

    public class CarryLossProfitForm : Form
    {
        internal Galbenia.Windows.Controls.Label tips;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.DateEdit voucherdate;
        internal Galbenia.Windows.Controls.DropDownEdit vouchername;
        internal Galbenia.Windows.Controls.TextEdit explain;
        internal Galbenia.Windows.Controls.CheckBox cb1;
        internal Galbenia.Windows.Controls.CheckBox cb2;
        internal Galbenia.Windows.Controls.CheckBox cb3;
        internal Galbenia.Windows.Controls.HiddenField cb;
        internal Galbenia.Windows.Controls.CheckBox assitcb;
        internal Galbenia.Windows.Controls.DropDownEdit assitlist;
        internal Galbenia.Windows.Controls.CheckBox CarryType;
        internal Galbenia.Windows.Controls.CheckBox ckPostAccount;
        internal Galbenia.Windows.Controls.Button okbtn;

        protected override void InitializeAction()
        {
            #region Generated code
            tips = GetControl<Galbenia.Windows.Controls.Label>("tips");
            stype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            voucherdate = GetControl<Galbenia.Windows.Controls.DateEdit>("voucherdate");
            vouchername = GetControl<Galbenia.Windows.Controls.DropDownEdit>("vouchername");
            explain = GetControl<Galbenia.Windows.Controls.TextEdit>("explain");
            cb1 = GetControl<Galbenia.Windows.Controls.CheckBox>("cb1");
            cb2 = GetControl<Galbenia.Windows.Controls.CheckBox>("cb2");
            cb3 = GetControl<Galbenia.Windows.Controls.CheckBox>("cb3");
            cb = GetControl<Galbenia.Windows.Controls.HiddenField>("cb");
            assitcb = GetControl<Galbenia.Windows.Controls.CheckBox>("assitcb");
            assitlist = GetControl<Galbenia.Windows.Controls.DropDownEdit>("assitlist");
            CarryType = GetControl<Galbenia.Windows.Controls.CheckBox>("CarryType");
            ckPostAccount = GetControl<Galbenia.Windows.Controls.CheckBox>("ckPostAccount");
            okbtn = GetControl<Galbenia.Windows.Controls.Button>("okbtn");
            var action = (CarpaClient.AC.CarryLossProfitAction)Action;
            stype.Change += action.DoChange;
            cb1.Click += action.doChoose;
            cb2.Click += action.doChoose;
            cb3.Click += action.doChoose;
            assitcb.Click += action.doAssitChoose;
            ckPostAccount.Click += action.doCkPostAccount;
            okbtn.Click += action.DoSave;
            #endregion
        }
    }
}
