/*
 * Wires the write-off selector form to WLCancelAfterVerificationSelectorAction. Hidden fields, a
 * label, the date range, drop-downs and several selector editors are stored as internal fields
 * without handlers. Only the search button, the grid, its multi-select column and the confirm and
 * close buttons are subscribed. Of the handlers, only doConfirm is declared in the action class
 * itself; doQuery, doGridDoubleClick, OnCellRendering, DoSelectChange and doSelectorFormClose are
 * inherited from WLCancelCheckProceedListActionBase.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Common
{
    public class WLCancelAfterVerificationSelectorForm : global::Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// These hidden fields have no editor on screen, and nothing in this form reads or sets
        /// them.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField ChargeOffType;
        internal HiddenField Btype;
        internal HiddenField IsChangeOut;//是否检索已转单的应收货款
        internal HiddenField SubSite;//是否按分店索引
        internal Label BtypeName;
        internal DateEdit StartDate;
        internal DateEdit EndDate;

        internal DropDownEdit BillTypeList;
        internal Button btnSearch;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit DealBtype;
        internal XWSelectorEdit areatypeid;

        internal XWSelectorEdit checkeFullName;
        internal TextEdit Comment;
        internal DropDownEdit Currency;

        internal XWGrid grid;
        internal Button btnConfirm;
        internal Button btnClose;

        protected override void InitializeAction()
        {
            this.BillType = GetControl<HiddenField>("BillType");
            this.ChargeOffType = GetControl<HiddenField>("ChargeOffType");
            this.Btype = GetControl<HiddenField>("Btype");
            this.IsChangeOut = GetControl<HiddenField>("IsChangeOut");
            this.SubSite = GetControl<HiddenField>("SubSite");
            this.BtypeName = GetControl<Label>("BtypeName");
            this.StartDate = GetControl<DateEdit>("StartDate");
            this.EndDate = GetControl<DateEdit>("EndDate");
            this.BillTypeList = GetControl<DropDownEdit>("BillTypeList");
            this.btnSearch = GetControl<Button>("btnSearch");
            this.etypeFullName = GetControl<XWSelectorEdit>("etypeFullName");
            this.DealBtype = GetControl<XWSelectorEdit>("DealBtype");
            this.areatypeid = GetControl<XWSelectorEdit>("areatypeid");

            this.checkeFullName = GetControl<XWSelectorEdit>("checkeFullName");
            this.Comment = GetControl<TextEdit>("Comment");
            this.Currency = GetControl<DropDownEdit>("Currency");
            this.grid = GetControl<XWGrid>("grid");
            // The multi-select column has no field and is found by its generated layout name; its
            // check changes go to the inherited DoSelectChange.
            MultiSelectColumn multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnConfirm = GetControl<Button>("btnConfirm");
            this.btnClose = GetControl<Button>("btnClose");
            WLCancelAfterVerificationSelectorAction action =
                (WLCancelAfterVerificationSelectorAction)Action;
            this.btnSearch.Click += new System.EventHandler(action.doQuery);
            this.grid.RowDoubleClick += new System.EventHandler(action.doGridDoubleClick);
            // CellRendering is the only per-cell event subscribed; its handler receives a
            // DataGridCellRenderingEventArgs for each rendered cell.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.OnCellRendering);
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoSelectChange);
            // Confirm goes to the subclass's doConfirm, which returns the first checked row. Close
            // is a plain Button routed to doSelectorFormClose rather than a CloseButton.
            this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
            this.btnClose.Click += new System.EventHandler(action.doSelectorFormClose);
        }
    }
} 
