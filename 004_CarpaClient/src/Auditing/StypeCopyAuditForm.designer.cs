namespace CarpaClient.Auditing
{
    using Galbenia.Windows.Controls;

    public class StypeCopyAuditForm : Form
    {
        internal Galbenia.Windows.Controls.Label StypeAudit;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypefrom;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeto;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            #region Generated code
            StypeAudit = GetControl<Galbenia.Windows.Controls.Label>("StypeAudit");
            stypefrom = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypefrom");
            stypeto = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeto");
            grid = GetControl<XWGrid>("grid");
            var 卍__button11 = GetControl<Button>("__button1");
            var action = (CarpaClient.Auditing.StypeCopyAuditAction)Action;
            stypefrom.SelectorSelected += action.doBillDataSelectorSelected;
            卍__button11.Click += action.doCopy;
            #endregion
        }
    }
}
