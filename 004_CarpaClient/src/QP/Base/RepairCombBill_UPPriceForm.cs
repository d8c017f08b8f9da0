/*
 * Links a dialog made of drop-down edits, a number input and labels to its
 * RepairCombBill_UPPriceAction. InitializeAction stores each control in a field, casts Action to
 * the action type and attaches one handler, connecting btnOk's click to doOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CarpaClient.QP.Base
{
    /// <summary>
    /// CarpaClient.QP.Base.RepairCombBill_UPPriceForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class RepairCombBill_UPPriceForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The four DropDownEdits and edpvalues have no change handlers here, so nothing in this
        /// class reacts while they are edited.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit ednewproperty;
        /// <summary>
        /// lblshownew1, lblshownew2 and lblscope are Labels, and nothing in this method writes to
        /// them.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblshownew1;
        internal Galbenia.Windows.Controls.DropDownEdit edproperty;
        internal Galbenia.Windows.Controls.DropDownEdit edpflag;
        internal Galbenia.Windows.Controls.NumberEdit edpvalues;
        internal Galbenia.Windows.Controls.DropDownEdit edfloat;
        internal Galbenia.Windows.Controls.Label lblshownew2;
        internal Galbenia.Windows.Controls.Label lblscope;
        internal Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// DebuggerNonUserCode makes debuggers that hide non-user code step over this wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.ednewproperty = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ednewproperty");
            this.lblshownew1 = base.GetControl<Galbenia.Windows.Controls.Label>("lblshownew1");
            this.edproperty = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("edproperty");
            this.edpflag = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("edpflag");
            this.edpvalues = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpvalues");
            this.edfloat = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("edfloat");
            this.lblshownew2 = base.GetControl<Galbenia.Windows.Controls.Label>("lblshownew2");
            this.lblscope = base.GetControl<Galbenia.Windows.Controls.Label>("lblscope");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The explicit cast throws InvalidCastException if Action is another type, before doOk
            // is attached.
            RepairCombBill_UPPriceAction action = ((RepairCombBill_UPPriceAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
