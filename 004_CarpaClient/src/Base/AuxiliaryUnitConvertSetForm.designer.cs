namespace CarpaClient.Base
{
    using Galbenia.Windows.Controls;

    public class AuxiliaryUnitConvertSetForm : Form
    {
        internal HiddenField ReturnData;
        internal XWGrid grid;
        internal Button Confirm;

        protected override void InitializeAction()
        {
            #region Generated code
            ReturnData = GetControl<HiddenField>("ReturnData");
            grid = GetControl<XWGrid>("grid");
            var 卍grid卍selectorColumn1 = GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
            var 卍grid卍selectorColumn2 = GetControl<SelectorColumn>("__卍grid卍selectorColumn2");
            var 卍grid卍rowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            Confirm = GetControl<Button>("Confirm");
            var action = (CarpaClient.Base.AuxiliaryUnitConvertSetAction)Action;
            卍grid卍selectorColumn1.EnterPress += action.doPree;
            卍grid卍selectorColumn1.ButtonClick += action.doSelectPtypeUnit;
            卍grid卍selectorColumn1.Change += action.doAuxiliaryUnitChange;
            卍grid卍selectorColumn2.EnterPress += action.doPree;
            卍grid卍selectorColumn2.ButtonClick += action.doSelectPtypeUnit;
            卍grid卍selectorColumn2.Change += action.doAuxiliaryUnitChange;
            卍grid卍rowDeleteColumn1.Click += action.onRowDelete;
            Confirm.Click += action.doConfirm;
            #endregion
        }
    }
}
