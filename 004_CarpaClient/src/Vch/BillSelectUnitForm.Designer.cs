namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// BillSelectUnitForm 控件集
    /// </summary>
    public partial class BillSelectUnitForm : Form
    {
        internal Galbenia.Windows.Controls.Label UniteRelation;
        
        internal Galbenia.Windows.Controls.RadioButtonList UnitList;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.UniteRelation = this.GetControl<Galbenia.Windows.Controls.Label>("UniteRelation");
            this.UnitList = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("UnitList");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Vch.BillSelectUnitAction thisAction = ((CarpaClient.Vch.BillSelectUnitAction)(this.Action));
            __button1.Click += new System.EventHandler(thisAction.doConfirm);
        }
    }
}
