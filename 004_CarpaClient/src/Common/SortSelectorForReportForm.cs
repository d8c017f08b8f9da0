/*
 * Ties a report sort dialog to its SortSelectorForReportAction; the dialog has a radio-button
 * list, two checkboxes, an OK button and a close button. InitializeAction stores each control in a
 * field, casts Action to the action type and subscribes only btnOk's click, to doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CarpaClient.Common
{
    /// <summary>
    /// CarpaClient.Common.SortSelectorForReportForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class SortSelectorForReportForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.RadioButtonList radbtnlist;
        internal Galbenia.Windows.Controls.CheckBox sorttype;
        internal Galbenia.Windows.Controls.CheckBox showredbill;
        internal Galbenia.Windows.Controls.Button btnOk;
        /// <summary>
        /// btnClose is a CloseButton, and it is given no click handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.radbtnlist = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("radbtnlist");
            this.sorttype = base.GetControl<Galbenia.Windows.Controls.CheckBox>("sorttype");
            this.showredbill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("showredbill");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast throws InvalidCastException if Action is another type.
            SortSelectorForReportAction action = ((SortSelectorForReportAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
