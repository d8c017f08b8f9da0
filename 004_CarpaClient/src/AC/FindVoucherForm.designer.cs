namespace CarpaClient.AC
{
    using Galbenia.Windows.Controls;

    public class FindVoucherForm : Form
    {
        internal Galbenia.Windows.Controls.DropDownEdit Period;

        protected override void InitializeAction()
        {
            #region Generated code
            Period = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Period");
            var 卍__button11 = GetControl<Button>("__button1");
            var action = (CarpaClient.AC.FindVoucherAction)Action;
            卍__button11.Click += action.doConfirm;
            #endregion
        }
    }
}
