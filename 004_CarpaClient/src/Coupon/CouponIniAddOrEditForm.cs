/*
 * Binds the coupon add-or-edit form to a CouponIniAddOrEditAction, which holds the form's logic;
 * this class only connects controls to handlers. InitializeAction first looks up each named
 * control from the form layout into a field, then subscribes the action's handlers to the form's
 * Loaded event, the Stock and State change events, both date editors and the confirm button. The
 * lookups run before any subscription, so every field is set before a handler is attached. Hidden
 * fields hold values that have no visible editor, and the fields marked internal can be reached by
 * other types in the assembly.
 */
namespace CarpaClient.Coupon
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class CouponIniAddOrEditForm : Form
	{
        Label lblTitle;
        HiddenField UserCode;
        HiddenField CouponType;
        internal HiddenField InvalidType;
        internal HiddenField InvalidStartDateType;
        internal HiddenField InvalidTermType;
        internal HiddenField InvalidTerm;
        internal HiddenField FInvalidDate;
        internal HiddenField StypeId;
        internal HiddenField IniDate;
        VPanel FlowPanelParent;
        internal TextEdit FullName;
        internal XWSelectorEdit Stock;
        internal DropDownEdit State;
        internal DateEdit InDate;
        internal DateEdit OutDate;
        internal DateEdit InvalidDate;
        TextEdit Prefix;
        TextEdit Postfix;
        internal TextEdit CouponCode;
        TextEdit StartCode;
        NumberEdit Count;
        MemoEdit MultText;
        RadioButtonList RadioSelect;
        Button DoConfirm;
        /// <summary>
        /// Each lookup matches the control's name in the layout, so renaming a control there
        /// without changing its string here breaks the binding. Action is read below, so the action
        /// must already be attached when this runs.
        /// </summary>
        protected override void InitializeAction()
        {
            lblTitle = GetControl<Label>("lblTitle");
            UserCode = GetControl<HiddenField>("UserCode");
            CouponType = GetControl<HiddenField>("CouponType");
            InvalidType = GetControl<HiddenField>("InvalidType");
            InvalidStartDateType = GetControl<HiddenField>("InvalidStartDateType");
            InvalidTermType = GetControl<HiddenField>("InvalidTermType");
            InvalidTerm = GetControl<HiddenField>("InvalidTerm");
            FInvalidDate = GetControl<HiddenField>("FInvalidDate");
            StypeId = GetControl<HiddenField>("StypeId");
            IniDate = GetControl<HiddenField>("IniDate");
            FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
            FullName = GetControl<TextEdit>("FullName");
            Stock = GetControl<XWSelectorEdit>("Stock");
            State = GetControl<DropDownEdit>("State");
            InDate = GetControl<DateEdit>("InDate");
            OutDate = GetControl<DateEdit>("OutDate");
            InvalidDate = GetControl<DateEdit>("InvalidDate");
            Prefix = GetControl<TextEdit>("Prefix");
            Postfix = GetControl<TextEdit>("Postfix");
            CouponCode = GetControl<TextEdit>("CouponCode");
            StartCode = GetControl<TextEdit>("StartCode");
            Count = GetControl<NumberEdit>("Count");
            MultText = GetControl<MemoEdit>("MultText");
            RadioSelect = GetControl<RadioButtonList>("RadioSelect");
            DoConfirm = GetControl<Button>("DoConfirm");
            // The explicit cast throws InvalidCastException if Action is of any other type, so
            // this form only works with a CouponIniAddOrEditAction.
            CouponIniAddOrEditAction actionInstance = (CouponIniAddOrEditAction)Action;
            this.Loaded += actionInstance.DoFormLoaded;
            Stock.Change += actionInstance.DoStockChange;
            State.Change += actionInstance.DoStateChange;
            // Both date editors share one handler, so a change to either the in date or the out
            // date runs the same DoRecalculateInvalidDate call.
            InDate.Change += actionInstance.DoRecalculateInvalidDate;
            OutDate.Change += actionInstance.DoRecalculateInvalidDate;
            DoConfirm.Click += actionInstance.DoSave;
			
        }
	}
}
