using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other {
    
    
    public partial class BillStyleConfigForm : Form {
        
        internal ButtonEdit Located;
        
        internal ListBox BillType;
        
        internal XWGrid Grid;
        
        internal GraspButton Custom;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Located = this.GetControl<ButtonEdit>("Located");
            this.BillType = this.GetControl<ListBox>("BillType");
            this.Grid = this.GetControl<XWGrid>("Grid");
            DropDownColumn dropDownColumn1 = this.GetControl<DropDownColumn>("__卍Grid卍dropDownColumn1");
            this.Custom = this.GetControl<GraspButton>("Custom");
            BillStyleConfigAction action = ((BillStyleConfigAction)(this.Action));
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoClosing);
            this.Located.ButtonClick += new System.EventHandler(action.DoLocatedClick);
            this.BillType.Change += new System.EventHandler(action.DoBillTypeChange);
            this.Grid.AfterDataBind += new System.EventHandler(action.DoAfterDataBind);
            dropDownColumn1.DoubleClick += new System.EventHandler(action.DropColumnDoubleClick);
            this.Custom.Click += new System.EventHandler(action.DoCustom);
        }
    }
}
