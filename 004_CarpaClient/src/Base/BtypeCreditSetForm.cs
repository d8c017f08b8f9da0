/*
 * Binds a form's named controls to typed fields and hands three of its events to a
 * BtypeCreditSetAction. InitializeAction first fetches each control by its string name through the
 * base class. It then casts the form's Action and attaches the action's handlers for form load and
 * for the two save buttons. The form holds only control references, and all behaviour triggered by
 * these events runs in the action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Base
{
    partial class BtypeCreditSetForm
    {
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.DropDownEdit iscredit;
        internal Galbenia.Windows.Controls.DropDownEdit OperateSign;
        internal Galbenia.Windows.Controls.NumberEdit credit;
        internal Galbenia.Windows.Controls.Button btnSaveExit;
        internal Galbenia.Windows.Controls.Button btnSaveGoon;

        protected override void InitializeAction()
        {
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.iscredit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("iscredit");
            this.OperateSign = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OperateSign");
            this.credit = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("credit");
            this.btnSaveExit = base.GetControl<Galbenia.Windows.Controls.Button>("btnSaveExit");
            this.btnSaveGoon = base.GetControl<Galbenia.Windows.Controls.Button>("btnSaveGoon");
            // The cast throws InvalidCastException if Action is any other type, so this form only
            // works when paired with a BtypeCreditSetAction.
            BtypeCreditSetAction action = (BtypeCreditSetAction)this.Action;
            this.Loaded += action.doFormLoaded;
            // The two save buttons get separate handlers, doSaveExit and doSaveGoon, so each can
            // act differently after saving.
            this.btnSaveExit.Click += action.doSaveExit;
            this.btnSaveGoon.Click += action.doSaveGoon;
        }

    }
}
