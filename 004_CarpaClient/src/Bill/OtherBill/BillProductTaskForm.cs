/*
 * Looks up the controls of a bill form and stores them in typed fields, then attaches handlers on
 * BillProductTaskAction. The controls include hidden fields, date and number boxes, selector
 * boxes, a grid and toolbar buttons. The handlers cover the form's lifecycle events, four hotkeys,
 * focus events on ProdQty and four buttons. All fields are assigned before Action is cast and
 * before any event is attached. Saving can start from either BtnSave or KeyF12, since both are
 * bound to DoSave. Most of the other controls get no handler here and are only stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.OtherBill
{
    public class BillProductTaskForm : Galbenia.Windows.Controls.Form {
        /// <summary>
        /// Hotkeys are kept as fields, and each one is given its own Execute handler further down.
        /// </summary>
        internal Galbenia.Windows.Controls.Hotkey KeyIns;

        internal Galbenia.Windows.Controls.Hotkey KeyF6;

        internal Galbenia.Windows.Controls.Hotkey KeyF11;

        internal Galbenia.Windows.Controls.Hotkey KeyF12;

        internal Galbenia.Windows.Controls.Label PageTitle;

        /// <summary>
        /// The hidden fields hold values on the form without showing them. None of them is attached
        /// to an event in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limit;

        internal Galbenia.Windows.Controls.HiddenField limittype;

        internal Galbenia.Windows.Controls.HiddenField VchType;

        internal Galbenia.Windows.Controls.HiddenField VchCode;

        internal Galbenia.Windows.Controls.HiddenField IsPrintPost;

        internal GraspControls.GraspDateEdit InputDate;

        internal GraspControls.GraspTextEdit TaskNumber;

        internal GraspControls.AlsaLixageButton RefreshButton;

        internal GraspControls.AlsaLixageButton ViewUpBill;

        internal GraspControls.AlsaLixageButton ViewDownBill;

        internal GraspControls.AlsaLixageButton QRCode;

        internal GraspControls.GraspXWSelectorEdit PFullName;

        internal GraspControls.GraspXWSelectorEdit PUserCode;

        internal Galbenia.Windows.Controls.TextEdit Standard;

        internal Galbenia.Windows.Controls.TextEdit Type;

        internal Galbenia.Windows.Controls.TextEdit UnitBase;

        internal Galbenia.Windows.Controls.NumberEdit ProdQty;

        internal GraspControls.GraspXWSelectorEdit Etype;

        internal GraspControls.GraspDateEdit StartDate;

        internal GraspControls.GraspDateEdit EndDate;

        internal Galbenia.Windows.Controls.TextEdit FactQty;

        internal Galbenia.Windows.Controls.TextEdit FactDate;

        internal Galbenia.Windows.Controls.TextEdit Summary;

        internal GraspControls.GraspXWSelectorEdit Comment;

        /// <summary>
        /// GridPanle is used under that spelling. Renaming the field leaves the lookup unchanged,
        /// but editing the string passed to GetControl changes which control is found.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel GridPanle;

        internal GraspControls.GraspGrid Grid;

        internal GraspControls.GraspButton SalePlan;

        internal GraspControls.GraspButton SaleOrder;

        internal GraspControls.GraspXWPrintButton Print;

        internal Galbenia.Windows.Controls.ReportAction PrintReport;

        internal GraspControls.GraspButton Help;

        internal GraspControls.GraspButton BtnSave;

        internal GraspControls.GraspCancelButton Close;

        /// <summary>
        /// Needs this.Action to be a BillProductTaskAction; any other type makes the cast throw
        /// InvalidCastException. The lookups come first because each subscription below
        /// dereferences its field, and a field that is still null at that point would throw
        /// NullReferenceException.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.KeyIns = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyIns");
            this.KeyF6 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyF6");
            this.KeyF11 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyF11");
            this.KeyF12 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyF12");
            this.PageTitle = base.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.limit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.VchType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VchType");
            this.VchCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VchCode");
            this.IsPrintPost = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IsPrintPost");
            this.InputDate = base.GetControl<GraspControls.GraspDateEdit>("InputDate");
            this.TaskNumber = base.GetControl<GraspControls.GraspTextEdit>("TaskNumber");
            this.RefreshButton = base.GetControl<GraspControls.AlsaLixageButton>("RefreshButton");
            this.ViewUpBill = base.GetControl<GraspControls.AlsaLixageButton>("ViewUpBill");
            this.ViewDownBill = base.GetControl<GraspControls.AlsaLixageButton>("ViewDownBill");
            this.QRCode = base.GetControl<GraspControls.AlsaLixageButton>("QRCode");
            this.PFullName = base.GetControl<GraspControls.GraspXWSelectorEdit>("PFullName");
            this.PUserCode = base.GetControl<GraspControls.GraspXWSelectorEdit>("PUserCode");
            this.Standard = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Standard");
            this.Type = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Type");
            this.UnitBase = base.GetControl<Galbenia.Windows.Controls.TextEdit>("UnitBase");
            this.ProdQty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ProdQty");
            this.Etype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.StartDate = base.GetControl<GraspControls.GraspDateEdit>("StartDate");
            this.EndDate = base.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.FactQty = base.GetControl<Galbenia.Windows.Controls.TextEdit>("FactQty");
            this.FactDate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("FactDate");
            this.Summary = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            this.Comment = base.GetControl<GraspControls.GraspXWSelectorEdit>("Comment");
            this.GridPanle = base.GetControl<Galbenia.Windows.Controls.HPanel>("GridPanle");
            this.Grid = base.GetControl<GraspControls.GraspGrid>("Grid");
            this.SalePlan = base.GetControl<GraspControls.GraspButton>("SalePlan");
            this.SaleOrder = base.GetControl<GraspControls.GraspButton>("SaleOrder");
            this.Print = base.GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Help = base.GetControl<GraspControls.GraspButton>("Help");
            this.BtnSave = base.GetControl<GraspControls.GraspButton>("BtnSave");
            this.Close = base.GetControl<GraspControls.GraspCancelButton>("Close");
            BillProductTaskAction __action = ((BillProductTaskAction)(this.Action));

            #region 注册事件
            // Loading, Closing and Closed each go to a separate handler. This gives distinct hooks
            // for setup, for work before the form closes, and for work after it has closed.
            base.Loading += __action.DoFormLoading;
            base.Closing += __action.DoFormClosing;
            base.Closed += __action.DoFormClosed;

            // F12 shares DoSave with BtnSave below, so the key and the button run the same save
            // path. The Insert, F6 and F11 hotkeys have no button bound to the same handler in
            // this method.
            this.KeyIns.Execute += __action.DoKeyInsert;
            this.KeyF6.Execute += __action.DoKeyProdFB;
            this.KeyF11.Execute += __action.DoKeyPrint;
            this.KeyF12.Execute += __action.DoSave;
            // DoProdQtyGotFocus runs each time focus enters the quantity box, and
            // DoProdQtyLostFocus runs each time it leaves. No Change handler is attached, so
            // typing alone triggers nothing wired here.
            this.ProdQty.GotFocus += __action.DoProdQtyGotFocus;
            this.ProdQty.LostFocus += __action.DoProdQtyLostFocus;
            this.SalePlan.Click += __action.DoSelectPlan;
            this.SaleOrder.Click += __action.DoSelectVch;
            this.Help.Click += __action.DoHelp;
            // Print, PrintReport, Close and the grid get no subscription in this method, so it
            // adds no behaviour to them.
            this.BtnSave.Click += __action.DoSave;
            #endregion
        }
    }
}
