/*
 * Binds the form's named controls and hands all of its behaviour to its Action, which must be an
 * AuditingTemplateBatchSelectAction or the cast fails. The action receives the form's Loaded
 * event, the grid selector column's button clicks and Enter presses, and the confirm button's
 * clicks.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;


namespace CarpaClient.AC
{
    // 审核模版批量指定
    public class AuditingTemplateBatchSelectForm : Form
    {
        internal Label lblTitle;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Label>("lblTitle");

            this.grid = this.GetControl<XWGrid>("grid");
            // The selector column and the button are kept as locals because only their event
            // subscriptions are needed.
            SelectorColumn __卍grid卍selectorColumn1 = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
            Button __button1 = this.GetControl<Button>("__button1");
            AuditingTemplateBatchSelectAction formAction = (AuditingTemplateBatchSelectAction)this.Action;
            Loaded += formAction.DoOnLoaded;
            __卍grid卍selectorColumn1.ButtonClick += formAction.DoSelectTemplate;
            __卍grid卍selectorColumn1.EnterPress += formAction.EnterPress;
            __button1.Click += formAction.doConfirm;
        }
    }
}
