/*
 * Builds a bill-selection dialog. InitializeAction looks up hidden values, a date range, many
 * filter selectors and panels, and a result grid, then attaches SelectAuditBillAction's handlers.
 * btnQuery runs doQuery, and both a row double-click and the unnamed confirm button call
 * doConfirm. The grid's CellRendering and BeforeDataBind events go to doCellRendering and
 * doSetReplaceText. The form's Loading and Loaded events are handled separately, by onLoading and
 * doLoaded. This class reads none of the hidden fields or panels itself.
 */
using System;    
using System.Windows;    
using System.Windows.Controls;  
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;       
using CarpaClient.Service;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Common
{
    public class SelectAuditBillForm :Form
    {        
        internal  HiddenField hdnBillType;
        internal  HiddenField hdnBillStyle;
        internal  HiddenField hdnBtypeLx;
        internal  HiddenField IfCostPrice;
        internal  HiddenField BillType;
        internal  DateEdit startDate;
        internal  DateEdit endDate;
        internal  Button btnQuery;
        internal  HPanel stypePanel;
        internal  XWSelectorEdit stype;
        internal  XWSelectorEdit stype2;
        internal  XWSelectorEdit ImportType;
        internal  HPanel cidPanel;
        internal  DropDownEdit Currency;
        internal  XWSelectorEdit BSelector;
        internal  HPanel kdePanel;
        internal  XWSelectorEdit Department;
        internal  HPanel bbPanel;
        internal  XWSelectorEdit Checke;
        internal  TextEdit billcode;
        internal  XWSelectorEdit EtypeSelector;
        internal  DropDownEdit ChargeOffType;
        internal  XWSelectorEdit Denominated;
        internal  TextEdit FaPiaoCode;
        internal  HPanel RedwordPanel;
        internal  RadioButtonList NoRedword;
        internal  XWGrid grid;
  
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            // Five HiddenField controls are fetched first; this class only stores them and nothing
            // here reads or writes their values.
            this.hdnBillType = base.GetControl<HiddenField>("hdnBillType");
            this.hdnBillStyle = base.GetControl<HiddenField>("hdnBillStyle");
            this.hdnBtypeLx = base.GetControl<HiddenField>("hdnBtypeLx");
            this.IfCostPrice = base.GetControl<HiddenField>("IfCostPrice");
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.btnQuery = base.GetControl<Button>("btnQuery");
            // The HPanel fields (stypePanel, cidPanel, kdePanel, bbPanel, RedwordPanel) are kept
            // as fields, but nothing in this method touches them after lookup.
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            this.stype2 = base.GetControl<XWSelectorEdit>("stype2");
            this.ImportType = base.GetControl<XWSelectorEdit>("ImportType");
            this.cidPanel = base.GetControl<HPanel>("cidPanel");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.BSelector = base.GetControl<XWSelectorEdit>("BSelector");
            this.kdePanel = base.GetControl<HPanel>("kdePanel");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.bbPanel = base.GetControl<HPanel>("bbPanel");
            this.Checke = base.GetControl<XWSelectorEdit>("Checke");
            this.billcode = base.GetControl<TextEdit>("billcode");
            this.EtypeSelector = base.GetControl<XWSelectorEdit>("EtypeSelector");
            this.ChargeOffType = base.GetControl<DropDownEdit>("ChargeOffType");
            this.Denominated = base.GetControl<XWSelectorEdit>("Denominated");
            this.FaPiaoCode = base.GetControl<TextEdit>("FaPiaoCode");
            this.RedwordPanel = base.GetControl<HPanel>("RedwordPanel");
            this.NoRedword = base.GetControl<RadioButtonList>("NoRedword");
            this.grid = base.GetControl<XWGrid>("grid");
            // The confirm button has no field; it is reached only through this local, so its Click
            // wiring below is its only link to the action.
            Button confirmButton = base.GetControl<Button>("__button1");
            SelectAuditBillAction action=(SelectAuditBillAction)this.Action;
            // Two separate lifecycle events are handled: Loading by onLoading and Loaded by
            // doLoaded.
            base.Loading+=new EventHandler(action.onLoading);
            base.Loaded+=new EventHandler(action.doLoaded);
            this.btnQuery.Click += new EventHandler(action.doQuery);
            // Double-clicking a row confirms the same way as the confirm button, through
            // doConfirm.
            this.grid.RowDoubleClick += new EventHandler(action.doConfirm);
            // CellRendering passes DataGridCellRenderingEventArgs, so doCellRendering receives
            // per-cell arguments rather than plain EventArgs.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.grid.BeforeDataBind += new EventHandler(action.doSetReplaceText);
            confirmButton.Click += new EventHandler(action.doConfirm);
        }
    }
}
