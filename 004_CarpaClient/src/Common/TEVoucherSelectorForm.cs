/*
 * Binds the voucher selector's hidden fields, grid, ShowVoucher button and ShowSelected check box,
 * then routes their events to TEVoucherSelectorAction. Selection has one handler,
 * doBtnSelectClick, reached three ways: a row double-click, Enter on a row, and __button1.
 */
#pragma warning disable 1591

namespace CarpaClient.Common {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// TEVoucherSelectorForm
    /// </summary>
    public class TEVoucherSelectorForm : Form {
        
        internal HiddenField Stype;
        
        internal HiddenField IsCash;
        
        internal HiddenField VoucherPeriod;
        
        internal XWGrid grid;
        
        internal Button ShowVoucher;
        
        internal CheckBox ShowSelected;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Stype, IsCash and VoucherPeriod are hidden fields, so they carry values with the
            // form without showing them, and no events are wired to them.
            this.Stype = this.GetControl<HiddenField>("Stype");
            this.IsCash = this.GetControl<HiddenField>("IsCash");
            this.VoucherPeriod = this.GetControl<HiddenField>("VoucherPeriod");
            this.grid = this.GetControl<XWGrid>("grid");
            this.ShowVoucher = this.GetControl<Button>("ShowVoucher");
            this.ShowSelected = this.GetControl<CheckBox>("ShowSelected");
            Button _button1 = this.GetControl<Button>("__button1");
            TEVoucherSelectorAction action = ((TEVoucherSelectorAction)(this.Action));
            this.grid.RowDoubleClick += new EventHandler(action.doBtnSelectClick);
            // RowEnterPress passes CancelEventArgs, yet it binds the same doBtnSelectClick as the
            // plain EventHandler events, so Enter reaches the same selection code as a
            // double-click.
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doBtnSelectClick);
            this.ShowVoucher.Click += new EventHandler(action.doShowVoucher);
            this.ShowSelected.Click += new EventHandler(action.doFilter);
            _button1.Click += new EventHandler(action.doBtnSelectClick);
        }
    }
}

#pragma warning restore 1591
