/*
 * Wires the lend and borrow opening edit form to LendStartEditAction. Hidden fields, four selector
 * edits, four number edits and three buttons are fetched by name into fields. Changes to either
 * the borrow or the lend quantity run the same CalcNqty handler, and both serial buttons run the
 * same SetSerial handler. One handler therefore serves each pair, and any behaviour specific to
 * one side has to be worked out inside it. Only btnOk leads to doOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 

namespace CarpaClient.LendBorrow 
{
	/// <summary>
	///LendStartEditForm 的摘要说明。
	/// </summary>
	public class LendStartEditForm : Form
    {
        #region SubControl reference
        /// <summary>
        /// The src, old and mode hidden fields hold values without displaying them and get no event
        /// here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField srcPtypeid;
        internal Galbenia.Windows.Controls.HiddenField srcBtypeid;
        internal Galbenia.Windows.Controls.HiddenField srcKtypeid;
        internal Galbenia.Windows.Controls.HiddenField oldPtypeid;
        internal Galbenia.Windows.Controls.HiddenField oldBtypeid;
        internal Galbenia.Windows.Controls.HiddenField oldKtypeid;
        internal Galbenia.Windows.Controls.HiddenField oldLendQty;
        internal Galbenia.Windows.Controls.HiddenField oldBorrowQty;
        internal Galbenia.Windows.Controls.HiddenField mode;
        /// <summary>
        /// The four selector edits are stored, but none of them is subscribed to in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeid;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeid;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeid;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeid;
        /// <summary>
        /// borrow and lend feed CalcNqty through their Change events, while borrownqty and lendnqty
        /// have no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit borrow;
        internal Galbenia.Windows.Controls.Button BorrowSerialBtn;
        internal Galbenia.Windows.Controls.NumberEdit borrownqty;
        internal Galbenia.Windows.Controls.NumberEdit lend;
        internal Galbenia.Windows.Controls.Button LendSerialBtn;
        internal Galbenia.Windows.Controls.NumberEdit lendnqty;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method, and every field stays null
        /// until it has run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.srcPtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("srcPtypeid");
            this.srcBtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("srcBtypeid");
            this.srcKtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("srcKtypeid");
            this.oldPtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("oldPtypeid");
            this.oldBtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("oldBtypeid");
            this.oldKtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("oldKtypeid");
            this.oldLendQty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("oldLendQty");
            this.oldBorrowQty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("oldBorrowQty");
            this.mode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mode");
            this.btypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeid");
            this.ktypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeid");
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeid");
            this.ptypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeid");
            this.borrow = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("borrow");
            this.BorrowSerialBtn = this.GetControl<Galbenia.Windows.Controls.Button>("BorrowSerialBtn");
            this.borrownqty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("borrownqty");
            this.lend = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("lend");
            this.LendSerialBtn = this.GetControl<Galbenia.Windows.Controls.Button>("LendSerialBtn");
            this.lendnqty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("lendnqty");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast fails with InvalidCastException if Action is of another type, and it does
            // so before any subscription is made.
            LendStartEditAction action = ((LendStartEditAction)(this.Action));
            // Because both Change events share CalcNqty, editing either quantity runs that one
            // handler for each change event.
            this.borrow.Change+=action.CalcNqty;
            // BorrowSerialBtn and LendSerialBtn both call SetSerial, so changing that handler
            // changes both buttons.
            this.BorrowSerialBtn.Click+=action.SetSerial;
            this.lend.Change+=action.CalcNqty;
            this.LendSerialBtn.Click+=action.SetSerial;
            this.btnOk.Click+=action.doOk;
        }
        #endregion

    }
}
