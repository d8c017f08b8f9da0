/*
 * Binds a label, a grid and edit, import and refresh buttons to VipIniCzAction. Each of the grid's
 * double-click and the three buttons calls its own handler.
 */
namespace CarpaClient.Nvip {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// VipIniCzForm
    /// </summary>	
    public class VipIniCzForm : Form {
        internal TextLabel stype;
        internal XWGrid grid;
        internal Button btnEdit;
        internal Button btnImport;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.stype = this.GetControl<TextLabel>("stype");
            this.grid = this.GetControl<XWGrid>("grid");
            // This unnamed button's click goes to doGridPagerRefresh rather than to any grid
            // event.
            Button button1 = this.GetControl<Button>("__button1");
            this.btnEdit = this.GetControl<Button>("btnEdit");
            this.btnImport = this.GetControl<Button>("btnImport");
            VipIniCzAction action = (VipIniCzAction)this.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick);
            button1.Click += new EventHandler(action.doGridPagerRefresh);
            this.btnEdit.Click += new EventHandler(action.doModify);
            this.btnImport.Click += new EventHandler(action.ImportData);
        }
    }
    
}
