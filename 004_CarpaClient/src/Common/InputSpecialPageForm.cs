/*
 * Binds a large input dialog to fields. The dialog has a title, a radio button list, thirteen
 * selector edits, a text edit, two pairs of radio buttons, number, date, time and spin edits, a
 * year drop-down, several panels and two groups of check boxes. Every control is looked up by name
 * into an internal field. Only the OK button's click is wired, to InputSpecialPageAction.DoOK. No
 * change or click handler is attached to any other control, so showing or hiding panels and
 * reading the chosen values is left to code outside this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Common
{
    /// <summary>
    /// All fields are internal, so any code in the same assembly can read or set these controls
    /// directly.
    /// </summary>
    public class InputSpecialPageForm
        :
        Form
    {
        /// <summary>
        /// TitleLable is spelled this way both as the field and as the lookup string, and the two
        /// must stay identical.
        /// </summary>
        internal Galbenia.Windows.Controls.Label TitleLable;
        internal Galbenia.Windows.Controls.VPanel ChooseList;
        /// <summary>
        /// ChooseType is a RadioButtonList, while ChooseAtypeS/ChooseAtypeR and SaleDate/PayDate
        /// are separate RadioButton pairs. None of them has a handler here, so what they switch is
        /// decided elsewhere.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButtonList ChooseType;
        internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
        /// <summary>
        /// These twelve selector edits, together with XJtype further down, are plain references
        /// with no events attached. Whatever they hold is only read by code outside this method.
        /// </summary>
        internal GraspControls.GraspXWSelectorEdit Mdtype;
        internal GraspControls.GraspXWSelectorEdit Vtype;
        internal GraspControls.GraspXWSelectorEdit Ptype;
        internal GraspControls.GraspXWSelectorEdit Btype;
        internal GraspControls.GraspXWSelectorEdit Ktype;
        internal GraspControls.GraspXWSelectorEdit Etype;
        /// <summary>
        /// Etype2 and Ktype2 are controls separate from Etype and Ktype, each fetched under its own
        /// name.
        /// </summary>
        internal GraspControls.GraspXWSelectorEdit Etype2;
        internal GraspControls.GraspXWSelectorEdit Dtype;
        internal GraspControls.GraspXWSelectorEdit Ktype2;
        internal GraspControls.GraspXWSelectorEdit Atype;
        internal GraspControls.GraspXWSelectorEdit Rtype;
        internal GraspControls.GraspXWSelectorEdit SLtype;
        internal Galbenia.Windows.Controls.VPanel XJJPanel;
        internal GraspControls.GraspTextEdit XJnumber;
        internal GraspControls.GraspXWSelectorEdit XJtype;
        internal Galbenia.Windows.Controls.VPanel AtypeType;
        internal Galbenia.Windows.Controls.RadioButton ChooseAtypeS;
        internal Galbenia.Windows.Controls.RadioButton ChooseAtypeR;
        internal Galbenia.Windows.Controls.VPanel DateType;
        internal Galbenia.Windows.Controls.RadioButton SaleDate;
        internal Galbenia.Windows.Controls.RadioButton PayDate;
        internal Galbenia.Windows.Controls.VPanel DaysPanel;
        /// <summary>
        /// BHDays is a NumberEdit and TimeInterval a SpinEdit. This method sets no value, range or
        /// default on either.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit BHDays;
        internal Galbenia.Windows.Controls.VPanel DataPanel;
        /// <summary>
        /// BeginDate and EndDate are fetched as two independent edits. Nothing here ties their
        /// values together.
        /// </summary>
        internal GraspControls.GraspDateEdit BeginDate;
        internal GraspControls.GraspDateEdit EndDate;
        /// <summary>
        /// SaveData and SaveData2 are two distinct check boxes: one is fetched next to the date
        /// edits and the other next to the time edits.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SaveData;
        internal Galbenia.Windows.Controls.VPanel YearMonthPanel;
        internal GraspControls.GraspDropDownEdit Year;
        internal Galbenia.Windows.Controls.VPanel TimePanel;
        internal Galbenia.Windows.Controls.TimeEdit BeginTime;
        internal Galbenia.Windows.Controls.TimeEdit EndTime;
        internal Galbenia.Windows.Controls.SpinEdit TimeInterval;
        internal Galbenia.Windows.Controls.CheckBox SaveData2;
        /// <summary>
        /// In lookup order, five check boxes follow ChoseBuyBill and eleven follow ChoseSaleBill.
        /// Their checked states are read only outside this method.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel ChoseBuyBill;
        internal Galbenia.Windows.Controls.CheckBox BillBuy;
        internal Galbenia.Windows.Controls.CheckBox BillBuySale;
        internal Galbenia.Windows.Controls.CheckBox BillBuySwitch;
        internal Galbenia.Windows.Controls.CheckBox BillBorrowBuy;
        internal Galbenia.Windows.Controls.CheckBox BillEntrustedBuy;
        internal Galbenia.Windows.Controls.VPanel ChoseSaleBill;
        internal Galbenia.Windows.Controls.CheckBox BillSale;
        internal Galbenia.Windows.Controls.CheckBox BillSaleSale;
        internal Galbenia.Windows.Controls.CheckBox BillSaleSwitch;
        internal Galbenia.Windows.Controls.CheckBox BillBorrowSale;
        internal Galbenia.Windows.Controls.CheckBox BillEntrustedSale;
        internal Galbenia.Windows.Controls.CheckBox BillCollectionSale;
        internal Galbenia.Windows.Controls.CheckBox BillIsoSale;
        internal Galbenia.Windows.Controls.CheckBox BillSaleOrder;
        /// <summary>
        /// BillIsoSaleOder keeps this spelling in both the field and the lookup string.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox BillIsoSaleOder;
        internal Galbenia.Windows.Controls.CheckBox BillJMDSale;
        internal Galbenia.Windows.Controls.CheckBox BillJMDSaleTH;

        /// <summary>
        /// Performs fifty-six field lookups and one more for the OK button, then attaches a single
        /// handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // Each lookup's type argument matches the field's declared type, and each string
            // matches the field name. If a control is renamed in the layout, the string here has
            // to change with it.
            this.TitleLable = this.GetControl<Galbenia.Windows.Controls.Label>("TitleLable");
            this.ChooseList = this.GetControl<Galbenia.Windows.Controls.VPanel>("ChooseList");
            this.ChooseType = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("ChooseType");
            this.BaseTypePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("BaseTypePanel");
            this.Mdtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Mdtype");
            this.Vtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Vtype");
            this.Ptype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype");
            this.Btype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            this.Ktype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.Etype2 = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype2");
            this.Dtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Dtype");
            this.Ktype2 = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype2");
            this.Atype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Atype");
            this.Rtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Rtype");
            this.SLtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("SLtype");
            this.XJJPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("XJJPanel");
            this.XJnumber = this.GetControl<GraspControls.GraspTextEdit>("XJnumber");
            this.XJtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("XJtype");
            this.AtypeType = this.GetControl<Galbenia.Windows.Controls.VPanel>("AtypeType");
            this.ChooseAtypeS = this.GetControl<Galbenia.Windows.Controls.RadioButton>("ChooseAtypeS");
            this.ChooseAtypeR = this.GetControl<Galbenia.Windows.Controls.RadioButton>("ChooseAtypeR");
            this.DateType = this.GetControl<Galbenia.Windows.Controls.VPanel>("DateType");
            this.SaleDate = this.GetControl<Galbenia.Windows.Controls.RadioButton>("SaleDate");
            this.PayDate = this.GetControl<Galbenia.Windows.Controls.RadioButton>("PayDate");
            this.DaysPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("DaysPanel");
            this.BHDays = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("BHDays");
            this.DataPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("DataPanel");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.SaveData = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
            this.YearMonthPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("YearMonthPanel");
            this.Year = this.GetControl<GraspControls.GraspDropDownEdit>("Year");
            this.TimePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("TimePanel");
            this.BeginTime = this.GetControl<Galbenia.Windows.Controls.TimeEdit>("BeginTime");
            this.EndTime = this.GetControl<Galbenia.Windows.Controls.TimeEdit>("EndTime");
            this.TimeInterval = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("TimeInterval");
            this.SaveData2 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData2");
            this.ChoseBuyBill = this.GetControl<Galbenia.Windows.Controls.VPanel>("ChoseBuyBill");
            this.BillBuy = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuy");
            this.BillBuySale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuySale");
            this.BillBuySwitch = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuySwitch");
            this.BillBorrowBuy = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBorrowBuy");
            this.BillEntrustedBuy = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillEntrustedBuy");
            this.ChoseSaleBill = this.GetControl<Galbenia.Windows.Controls.VPanel>("ChoseSaleBill");
            this.BillSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSale");
            this.BillSaleSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleSale");
            this.BillSaleSwitch = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleSwitch");
            this.BillBorrowSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBorrowSale");
            this.BillEntrustedSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillEntrustedSale");
            this.BillCollectionSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillCollectionSale");
            this.BillIsoSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillIsoSale");
            this.BillSaleOrder = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleOrder");
            this.BillIsoSaleOder = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillIsoSaleOder");
            this.BillJMDSale = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillJMDSale");
            this.BillJMDSaleTH = this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillJMDSaleTH");

            // The OK button is held in a local, not a field, so the action cannot reach it through
            // the form. Its only wiring is the click below.
            GraspControls.GraspOkButton __graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");

            // The cast throws InvalidCastException if Action is a different action type.
            InputSpecialPageAction action = (InputSpecialPageAction)this.Action;
            // DoOK is the only handler wired in this form. Every other control is read or set only
            // through the internal fields.
            __graspOkButton1.Click += new System.EventHandler(action.DoOK);
        }
    }

}
