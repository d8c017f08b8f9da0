/*
 * Collects filter inputs above a grid: a user code, a full name and two XWSelectorEdit pickers. It
 * routes the filter, row Enter, barcode and confirm actions to a FixedSelectorAction. ReturnData
 * is a hidden field, and its internal access exposes it to other code in the assembly.
 */
using System;
using Galbenia.Windows.Controls;
using SelneFen.Base;
namespace CarpaClient.Base
{
    public class FixedSelectorForm : Form
    {
        #region 设计器生成的代码
        internal HiddenField ReturnData;
        internal TextEdit UserCode;
        internal TextEdit Fullname;
        internal XWSelectorEdit Stype;
        internal XWSelectorEdit Dtype;
        internal XWGrid grid;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            this.ReturnData = this.GetControl<HiddenField>("ReturnData");

            this.UserCode = this.GetControl<TextEdit>("UserCode");

            this.Fullname = this.GetControl<TextEdit>("Fullname");

            this.Stype = this.GetControl<XWSelectorEdit>("Stype");

            this.Dtype = this.GetControl<XWSelectorEdit>("Dtype");

            Button __button1 = this.GetControl<Button>("__button1");

            this.grid = this.GetControl<XWGrid>("grid");

            Button __button2 = this.GetControl<Button>("__button2");

            Button __button3 = this.GetControl<Button>("__button3");

            var action = (FixedSelectorAction)this.Action;

            // __button1 is the only control routed to doFilter here, because the text fields get
            // no EnterPress subscription.
            __button1.Click += action.doFilter;
            // Pressing Enter on a grid row reaches doEnterPress, which is separate from the
            // doConfirm handler on __button3.
            grid.RowEnterPress += action.doEnterPress;
            __button2.Click += action.doBarcodeNotNull;
            __button3.Click += action.doConfirm;
        }
        #endregion
    }
}
