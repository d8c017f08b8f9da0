/*
 * Wires a rate editing form whose tab page holds text, number, check box and memo controls, which
 * the action reaches through these internal fields. Only the OK button gets a handler. The input
 * controls raise nothing to the action here, so their values reach it only when it reads these
 * fields.
 */
namespace CarpaClient.Pos
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class POSBankRateSetForm : Form
    {
        /// <summary>
        /// rateid is a hidden field, so it holds a value the user does not edit on this form.
        /// </summary>
        internal HiddenField rateid;
        
        internal PageControl pageControl;
        
        internal TabPage tbPosInfo;
        
        internal VPanel posinfo;
        
        internal TextEdit usercode;
        
        internal TextEdit fullname;
        
        /// <summary>
        /// payrate and limittotal are NumberEdit controls, so they take numeric input, unlike the
        /// text fields above.
        /// </summary>
        internal NumberEdit payrate;
        
        internal NumberEdit limittotal;
        
        internal CheckBox retaildefault;
        
        internal MemoEdit comment;

        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.rateid = this.GetControl<HiddenField>("rateid");
            this.pageControl = this.GetControl<PageControl>("pageControl");
            this.tbPosInfo = this.GetControl<TabPage>("tbPosInfo");
            this.posinfo = this.GetControl<VPanel>("posinfo");
            this.usercode = this.GetControl<TextEdit>("usercode");
            this.fullname = this.GetControl<TextEdit>("fullname");
            this.payrate = this.GetControl<NumberEdit>("payrate");
            this.limittotal = this.GetControl<NumberEdit>("limittotal");
            this.retaildefault = this.GetControl<CheckBox>("retaildefault");
            this.comment = this.GetControl<MemoEdit>("comment");
            this.btnOk = this.GetControl<Button>("btnOk");
            POSBankRateSetAction action = ((POSBankRateSetAction)(this.Action));
            // This is the only event attached on this form.
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
