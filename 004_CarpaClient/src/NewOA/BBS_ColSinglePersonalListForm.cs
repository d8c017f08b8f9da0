/*
 * Connects two radio buttons, a radio-button list, a grid with seven checkbox columns and three
 * buttons to BBS_ColSinglePersonalListAction. Both radio buttons feed onPowerChange. The Change
 * event of every checkbox column goes to the single DoClick handler, and the grid's cell rendering
 * goes to DoCellRendering. The OK, copy and save-as buttons each have their own handler.
 */
namespace CarpaClient.NewOA
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class BBS_ColSinglePersonalListForm : Form
    {
        internal RadioButton radio1;
        internal RadioButton radio2;
        internal RadioButtonList radioMenuList;
        internal XWGrid grid;
        internal Button btnOK;
        internal Button btnCopyPower;
        internal Button btnSaveAsPower;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.radio1 = base.GetControl<RadioButton>("radio1");
            this.radio2 = base.GetControl<RadioButton>("radio2");
            this.radioMenuList = base.GetControl<RadioButtonList>("radioMenuList");
            this.grid = base.GetControl<XWGrid>("grid");
            // The seven checkbox columns are looked up by generated ids that differ only in their
            // trailing number, 1 to 7. A column added to the layout needs its own lookup here and
            // its own Change hookup below, or its changes reach no handler.
            CheckBoxColumn column = base.GetControl<CheckBoxColumn>("__\x5360grid\x5360checkBoxColumn1");
            CheckBoxColumn column2 = base.GetControl<CheckBoxColumn>("__\x5360grid\x5360checkBoxColumn2");
            CheckBoxColumn column3 = base.GetControl<CheckBoxColumn>("__\x5360grid\x5360checkBoxColumn3");
            CheckBoxColumn column4 = base.GetControl<CheckBoxColumn>("__\x5360grid\x5360checkBoxColumn4");
            CheckBoxColumn column5 = base.GetControl<CheckBoxColumn>("__\x5360grid\x5360checkBoxColumn5");
            CheckBoxColumn column6 = base.GetControl<CheckBoxColumn>("__\x5360grid\x5360checkBoxColumn6");
            CheckBoxColumn column7 = base.GetControl<CheckBoxColumn>("__\x5360grid\x5360checkBoxColumn7");
            this.btnOK = base.GetControl<Button>("btnOK");
            this.btnCopyPower = base.GetControl<Button>("btnCopyPower");
            this.btnSaveAsPower = base.GetControl<Button>("btnSaveAsPower");
            BBS_ColSinglePersonalListAction action = (BBS_ColSinglePersonalListAction) base.Action;
            // radio1 and radio2 share onPowerChange, so which one changed can only be learned from
            // the sender or the buttons' state.
            this.radio1.Change += new EventHandler(action.onPowerChange);
            this.radio2.Change += new EventHandler(action.onPowerChange);
            // radioMenuList has its own handler, doChange, apart from the two standalone radio
            // buttons.
            this.radioMenuList.Change += new EventHandler(action.doChange);
            // DoCellRendering receives DataGridCellRenderingEventArgs, so rendering is handled per
            // cell, not per row as in the other grid forms.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.DoCellRendering);
            // All seven columns share DoClick, so the sender and ColumnChangeEventArgs are all it
            // gets to tell which column changed.
            column.Change += new EventHandler<ColumnChangeEventArgs>(action.DoClick);
            column2.Change += new EventHandler<ColumnChangeEventArgs>(action.DoClick);
            column3.Change += new EventHandler<ColumnChangeEventArgs>(action.DoClick);
            column4.Change += new EventHandler<ColumnChangeEventArgs>(action.DoClick);
            column5.Change += new EventHandler<ColumnChangeEventArgs>(action.DoClick);
            column6.Change += new EventHandler<ColumnChangeEventArgs>(action.DoClick);
            column7.Change += new EventHandler<ColumnChangeEventArgs>(action.DoClick);
            this.btnOK.Click += new EventHandler(action.doOK);
            this.btnCopyPower.Click += new EventHandler(action.doCopyPower);
            this.btnSaveAsPower.Click += new EventHandler(action.doSaveAsPower);
        }
    }
}
