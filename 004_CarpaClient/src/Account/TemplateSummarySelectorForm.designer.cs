namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;

    public class TemplateSummarySelectorForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField filedidlist;
        internal Galbenia.Windows.Controls.RadioButton byselect;
        internal Galbenia.Windows.Controls.RadioButton byseft;
        internal XWGrid selectgrid;
        internal Galbenia.Windows.Controls.TextEdit context;

        protected override void InitializeAction()
        {
            #region Generated code
            filedidlist = GetControl<Galbenia.Windows.Controls.HiddenField>("filedidlist");
            byselect = GetControl<Galbenia.Windows.Controls.RadioButton>("byselect");
            byseft = GetControl<Galbenia.Windows.Controls.RadioButton>("byseft");
            selectgrid = GetControl<XWGrid>("selectgrid");
            var 卍selectgrid卍multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍selectgrid卍multiSelectColumn1");
            context = GetControl<Galbenia.Windows.Controls.TextEdit>("context");
            var 卍__button11 = GetControl<Button>("__button1");
            var action = (CarpaClient.Account.TemplateSummarySelectorAction)Action;
            byselect.Change += action.dotypechange;
            byseft.Change += action.dotypechange;
            卍selectgrid卍multiSelectColumn1.Change += action.doCheckSelect;
            卍__button11.Click += action.doselectok;
            #endregion
        }
    }
}
