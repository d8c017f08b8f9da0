/*
 * Binds the voucher date input form to a VoucherDateInputAction. It stores a panel and a date edit
 * found by name and sends the __button1 click to doConfirm, the only handler it wires.
 */
using CarpaClient.Vch;
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using SelneFen.Utils;

namespace SelneFen.Vch
{
    public partial class VoucherDateInputForm : Form
    {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.date = this.GetControl<Galbenia.Windows.Controls.DateEdit>("date");
            VoucherDateInputAction __action = (VoucherDateInputAction)Action;
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new EventHandler(__action.doConfirm);
        }
    }
}
