/*
 * Sets up the edit screen for a bill-auditing template. It has hidden values, header edits, a
 * detail grid with seven typed columns, and bottom options with an OK button and a hotkey.
 * InitializeAction first fills a field for each named control. It then resolves the grid columns
 * and the hotkey as locals. Only after all lookups are done does it subscribe handlers on
 * BillAuditingTemplateEditAction. Header controls, grid cells, individual columns and the save
 * paths each report to their own action method. Any per-row or per-column behavior is therefore
 * decided inside those action methods, not here.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// 单据审核套帐编辑界面-表单视图
    /// </summary>
    public class BillAuditingTemplateEditForm : Form
    {
    	/// <summary>
    	/// Hidden values kept with the form. No event is wired to them in this method.
    	/// </summary>
    	internal Galbenia.Windows.Controls.HiddenField sys;
    	internal Galbenia.Windows.Controls.HiddenField iscanmodify;
    	internal Galbenia.Windows.Controls.VPanel mainvpan;
    	internal Galbenia.Windows.Controls.HPanel formpanel;
    	internal Galbenia.Windows.Controls.DropDownEdit ddlChargeOffType;
    	internal Galbenia.Windows.Controls.TextEdit edUserCode;
    	internal Galbenia.Windows.Controls.TextEdit edFullName;
    	internal Galbenia.Windows.Controls.SelectorEdit com;
    	internal Galbenia.Windows.Controls.TextLabel edBillType;
    	internal Galbenia.Windows.Controls.DropDownEdit busType;
    	internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
    	internal Galbenia.Windows.Controls.XWGrid grid;
    	internal Galbenia.Windows.Controls.HPanel bottompanle;
    	internal Galbenia.Windows.Controls.DropDownEdit edGroup;
    	internal Galbenia.Windows.Controls.DropDownEdit edDefault;
    	internal Galbenia.Windows.Controls.DropDownEdit IsCombineRow;
    	internal Galbenia.Windows.Controls.TextLabel edCreator;
    	internal Galbenia.Windows.Controls.Button btnOk;
    	internal Galbenia.Windows.Controls.HSpacer hsp;
    	
    	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction()
    	{
            sys = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sys");
            iscanmodify = base.GetControl<Galbenia.Windows.Controls.HiddenField>("iscanmodify");
            mainvpan = base.GetControl<Galbenia.Windows.Controls.VPanel>("mainvpan");
            formpanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("formpanel");
            ddlChargeOffType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlChargeOffType");
            edUserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
            edFullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
            com = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("com");
            edBillType = base.GetControl<Galbenia.Windows.Controls.TextLabel>("edBillType");
            busType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("busType");
            Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            bottompanle = base.GetControl<Galbenia.Windows.Controls.HPanel>("bottompanle");
            edGroup = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("edGroup");
            edDefault = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("edDefault");
            IsCombineRow = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("IsCombineRow");
            edCreator = base.GetControl<Galbenia.Windows.Controls.TextLabel>("edCreator");
            btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            
            // Column lookup names are built from "__", the grid's name between 卍 marks, and then
            // the column's own name. If the grid or a column is renamed in the layout, these
            // strings must change with it.
            Galbenia.Windows.Controls.SelectorColumn ____gridcolumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
            Galbenia.Windows.Controls.DropDownColumn ____gridcolumn2 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍grid卍dropDownColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn ____gridcolumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn ____gridcolumn4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.SelectorColumn ____gridcolumn5 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn2");
            Galbenia.Windows.Controls.SelectorColumn ____gridcolumn6 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn3");
            Galbenia.Windows.Controls.RowDeleteColumn ____gridcolumn7 = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            // The hotkey is fetched as a local only so that its Execute event can be subscribed
            // below.
            Galbenia.Windows.Controls.Hotkey ____hotkeyexecute = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            // hsp is looked up after the column locals. The order does not matter, because no
            // handler is attached until every lookup has run.
            hsp = base.GetControl<Galbenia.Windows.Controls.HSpacer>("hsp");
            // The cast fails if another action type is attached.
            BillAuditingTemplateEditAction action = ((BillAuditingTemplateEditAction)(this.Action));
            // Pressing Enter in the full-name box goes to doedFEnPress, which is separate from the
            // Enter handlers on the grid columns.
            edFullName.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doedFEnPress);
            com.ButtonClick += new System.EventHandler(action.doSelectExplain);
            // Any rule about whether or how a grid cell may start editing lives in
            // doCellBeginEdit, which receives DataGridCellBeginEditEventArgs.
            grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
            // The first selector column carries three handlers: a value change goes to
            // doComDataChange, Enter goes to doSummaryEnterPress, and its button goes to
            // doSelSummary.
            ____gridcolumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doComDataChange);
            ____gridcolumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.doSummaryEnterPress);
            ____gridcolumn1.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doSelSummary);
            ____gridcolumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doRowChange);
            // Both XWSelectorColumns share doAccountChange. If the two columns need different
            // treatment, that method has to tell them apart from its sender or its
            // ColumnChangeEventArgs.
            ____gridcolumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doAccountChange);
            ____gridcolumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doAccountChange);
            // selectorColumn2 and selectorColumn3 share doEnterPress, but their buttons go to
            // different methods: doTotalClick for the first and doAciClick for the second.
            ____gridcolumn5.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.doEnterPress);
            ____gridcolumn5.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doTotalClick);
            ____gridcolumn6.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.doEnterPress);
            ____gridcolumn6.ButtonClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.doAciClick);
            // Clicking the row-delete column calls doDeleteRowData with
            // RowDeleteColumnClickEventArgs.
            ____gridcolumn7.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.doDeleteRowData);
            // A change to the combine-row dropdown goes to doiscombinrowchange.
            IsCombineRow.Change += new System.EventHandler(action.doiscombinrowchange);
            btnOk.Click += new System.EventHandler(action.doOk);
            // There are two save paths. btnOk runs doOk, while the hotkey runs kjsave, which is a
            // separate method. A change to one path is not picked up by the other.
            ____hotkeyexecute.Execute += new System.EventHandler(action.kjsave);
        }
    }
}
