namespace CarpaClient.Base
{
    using Galbenia.Windows.Controls;

    public class ItemListsForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField typeid;
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal Galbenia.Windows.Controls.CloseButton closebtn;

        protected override void InitializeAction()
        {
            #region Generated code
            typeid = GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            stypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            filter = GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            var 卍__button11 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            closebtn = GetControl<Galbenia.Windows.Controls.CloseButton>("closebtn");
            var action = (CarpaClient.Base.ItemListsAction)Action;
            filter.EnterPress += action.doFilter;
            卍__button11.Click += action.doFilter;
            btnOk.Click += action.doOk;
            #endregion
        }
    }
}
