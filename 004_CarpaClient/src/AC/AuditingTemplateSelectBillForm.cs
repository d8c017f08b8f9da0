/*
 * Connects this form's named controls to an AuditingTemplateSelectBillAction, so the form itself
 * holds no logic. InitializeAction finds each control by the string key passed to GetControl and
 * keeps the ones other code needs in internal fields. It then subscribes the form's Loaded event,
 * two grid-column events and one button to handlers on that action.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    public class AuditingTemplateSelectBillForm : Form
    {
        #region 设计器生成的代码
        internal HiddenField billids;
        internal HiddenField sdate;
        internal HiddenField edate;
        internal Label lblTitle;
        internal XWGrid grid;
        /// <summary>
        /// The selector column and button are only locals, so their handlers can be attached only
        /// inside this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            this.billids = this.GetControl<HiddenField>("billids");

            this.sdate = this.GetControl<HiddenField>("sdate");

            this.edate = this.GetControl<HiddenField>("edate");

            this.lblTitle = this.GetControl<Label>("lblTitle");

            this.grid = this.GetControl<XWGrid>("grid");
            SelectorColumn __卍grid卍selectorColumn1 = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");

            Button __button1 = this.GetControl<Button>("__button1");

            // The explicit cast throws InvalidCastException if Action holds any other type, so
            // this form works only with an AuditingTemplateSelectBillAction.
            var action = (AuditingTemplateSelectBillAction)this.Action;

            this.Loaded += action.OnLoaded;
            __卍grid卍selectorColumn1.ButtonClick += action.DoSelectTemplate;
            __卍grid卍selectorColumn1.EnterPress += action.EnterPress;
            __button1.Click += action.doConfirm;
        }
        #endregion
    }
}
