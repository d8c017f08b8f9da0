/*
 * Binds a rule memo, a print button and a save button to a VipCardJfEditRuleAction. Only the save
 * button gets a handler, doConfirm.
 */
namespace CarpaClient.Nvip
{
    using Galbenia.Windows.Controls;
    using System;

    public class VipCardJfEditRuleForm : Form
    {
        internal MemoEdit rule;
        internal XWPrintButton btnPrint;

        protected override void InitializeAction()
        {
            this.rule = base.GetControl<MemoEdit>("rule");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            // The save button has a generated name, so it stays a local.
            Button btnSaveRule = base.GetControl<Button>("__button1");
            VipCardJfEditRuleAction action = (VipCardJfEditRuleAction) base.Action;
            btnSaveRule.Click += new EventHandler(action.doConfirm);
        }
    }
}
