/*
 * Binds a bill lookup form to SelectAuditBillAppDataAction; it has hidden fields, a date range,
 * two drop-downs, three selector editors, a bill-code box and a grid. InitializeAction resolves
 * each control by name, and only the unnamed button is kept as a local. It handles the form's
 * Loaded event but not Loading, sends btnQuery to doQuery, and routes both the grid double-click
 * and the unnamed button to doConfirm.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Vch
{
    public class SelectAuditBillAppDataForm : Form
    {
        internal HiddenField hdnBillType;
        internal HiddenField hdnBillStyle;
        internal HiddenField hdnBtypeLx;
        internal HiddenField IfCostPrice;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal DropDownEdit DropDownBilType;
        internal DropDownEdit auditState;
        internal Button btnQuery;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit BSelector;
        internal XWSelectorEdit edRAType;
        internal TextEdit billcode;
        internal XWGrid grid;
        internal Button showBill;

        protected override void InitializeAction()
        {
            hdnBillType = GetControl<HiddenField>("hdnBillType");
            hdnBillStyle = GetControl<HiddenField>("hdnBillStyle");
            hdnBtypeLx = GetControl<HiddenField>("hdnBtypeLx");
            IfCostPrice = GetControl<HiddenField>("IfCostPrice");
            startDate = GetControl<DateEdit>("startDate");
            endDate = GetControl<DateEdit>("endDate");
            DropDownBilType = GetControl<DropDownEdit>("DropDownBilType");
            auditState = GetControl<DropDownEdit>("auditState");
            btnQuery = GetControl<Button>("btnQuery");
            stype = GetControl<XWSelectorEdit>("stype");
            BSelector = GetControl<XWSelectorEdit>("BSelector");
            edRAType = GetControl<XWSelectorEdit>("edRAType");
            billcode = GetControl<TextEdit>("billcode");
            grid = GetControl<XWGrid>("grid");
            showBill = GetControl<Button>("showBill");
            Button __button1 = GetControl<Button>("__button1");
            SelectAuditBillAppDataAction action = (SelectAuditBillAppDataAction)Action;
            // Only Loaded is handled; unlike the other query forms in this set, no Loading handler
            // is attached.
            Loaded += new EventHandler(action.doFormLoaded);
            btnQuery.Click += new EventHandler(action.doQuery);
            grid.RowDoubleClick += new EventHandler(action.doConfirm);
            // doCellRendering receives DataGridCellRenderingEventArgs on the grid's CellRendering
            // event, while doSetReplaceText runs on BeforeDataBind.
            grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            grid.BeforeDataBind += new EventHandler(action.doSetReplaceText);
            // showBill goes to doShowBill, separate from the doConfirm path used by double-click
            // and the unnamed button.
            showBill.Click += new EventHandler(action.doShowBill);
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
