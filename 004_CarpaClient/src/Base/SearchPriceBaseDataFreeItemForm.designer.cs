namespace CarpaClient.Base
{
    using Galbenia.Windows.Controls;

    public class SearchPriceBaseDataFreeItemForm : Form
    {
        internal HPanel SearchPnl;
        internal TextEdit txtSearch;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            #region Generated code
            SearchPnl = GetControl<HPanel>("SearchPnl");
            txtSearch = GetControl<TextEdit>("txtSearch");
            var 卍__button11 = GetControl<Button>("__button1");
            var 卍__button12 = GetControl<Button>("__button2");
            grid = GetControl<XWGrid>("grid");
            var 卍__button13 = GetControl<Button>("__button3");
            var action = (CarpaClient.Base.SearchPriceBaseDataFreeItemAction)Action;
            txtSearch.EnterPress += action.doSearch;
            卍__button11.Click += action.doSearch;
            卍__button12.Click += action.doSearchAll;
            grid.AfterDataBind += action.InitPnl;
            grid.RowDoubleClick += action.doOK;
            卍__button13.Click += action.doOK;
            #endregion
        }
    }
}
