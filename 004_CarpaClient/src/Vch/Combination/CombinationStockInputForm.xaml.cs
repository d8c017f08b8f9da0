/*
 * Sets up an input form with scheme controls and a selector inside a panel. None of the fields
 * stored here gets a handler; the only subscription connects a confirm button to
 * CombinationStockInputAction.doConfirm.
 */
namespace CarpaClient.Vch.Combination
{
    using Galbenia.Windows.Controls;

    public class CombinationStockInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // The confirm button is fetched as __button1 and held only in a local variable, not a
            // field, so no other member of the form can refer to it.
            Button btnConfirm = base.GetControl<Button>("__button1");
            CombinationStockInputAction action = (CombinationStockInputAction) base.Action;
            btnConfirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
