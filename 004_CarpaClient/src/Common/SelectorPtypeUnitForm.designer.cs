namespace CarpaClient.Common
{
    using Galbenia.Windows.Controls;

    public class SelectorPtypeUnitForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            #region Generated code
            grid = GetControl<XWGrid>("grid");
            var 卍__button11 = GetControl<Button>("__button1");
            var action = (CarpaClient.Common.SelectorPtypeUnitAction)Action;
            grid.CellBeginEdit += action.doGridCellBeginEdit;
            卍__button11.Click += action.doConfirm;
            #endregion
        }
    }
}
