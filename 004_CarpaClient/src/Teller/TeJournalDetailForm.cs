/*
 * Binds a journal detail form to its TEJournalDetailAction. It fetches hidden fields, labels, a
 * grid, a print button, a report control and six buttons by name. It then gives each button's
 * click its own handler on the action. Named buttons are kept in internal fields, while __button1
 * and __button2 remain locals because only their clicks are used. The grid and the hidden fields
 * get no subscriptions in this method.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Teller
{
    public class TEJournalDetailForm : Form
    {
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.IsCash = base.GetControl<HiddenField>("IsCash");
            this.Stype = base.GetControl<HiddenField>("Stype");
            this.StartTime = base.GetControl<HiddenField>("StartTime");
            this.Sfullname = base.GetControl<Label>("Sfullname");
            this.TeAtype = base.GetControl<Label>("TeAtype");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            Button __button1 = base.GetControl<Button>("__button1");
            this.Add = base.GetControl<Button>("Add");
            this.Modify = base.GetControl<Button>("Modify");
            this.Delete = base.GetControl<Button>("Delete");
            this.QueryVoucher = base.GetControl<Button>("QueryVoucher");
            Button __button2 = base.GetControl<Button>("__button2");

            TEJournalDetailAction action = (TEJournalDetailAction) base.Action;

            // __button1 goes to doFilter and __button2 to doQueryGoodsBill, so each unnamed button
            // triggers a different handler.
            __button1.Click += new EventHandler(action.doFilter);
            // Add, Modify, Delete and QueryVoucher map one-to-one onto doAdd, doModify, doDelete
            // and doQueryVoucher.
            this.Add.Click += new EventHandler(action.doAdd);
            this.Modify.Click += new EventHandler(action.doModify);
            this.Delete.Click += new EventHandler(action.doDelete);
            this.QueryVoucher.Click += new EventHandler(action.doQueryVoucher);
            __button2.Click += new EventHandler(action.doQueryGoodsBill);
        }
        
        internal HiddenField IsCash;

        internal HiddenField Stype;

        internal HiddenField StartTime;

        internal Label Sfullname;

        internal Label TeAtype;

        internal XWGrid grid;

        internal XWPrintButton btnPrint;

        internal ReportAction acReport;

        internal Button Add;

        internal Button Modify;

        internal Button Delete;

        internal Button QueryVoucher;
    }
}
