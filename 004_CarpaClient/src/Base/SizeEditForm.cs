/*
 * Binds the fullname, barcode and remark text boxes and an OK button, then hooks form load,
 * barcode edits and confirmation to SizeEditAction.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class SizeEditForm : Form
    {
        internal TextEdit fullname;
        internal TextEdit barcode;
        internal TextEdit remark;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            fullname = GetControl<TextEdit>("fullname");
            barcode = GetControl<TextEdit>("barcode");
            remark = GetControl<TextEdit>("remark");
            btnOk = GetControl<Button>("btnOk");
            SizeEditAction Action = (SizeEditAction)base.Action;
            // OnFormLoaded is attached to the form's own Loaded event rather than to a control.
            Loaded += new EventHandler(Action.OnFormLoaded);
            barcode.Change += new EventHandler(Action.barcodeChanged);
            // Pressing Enter in remark and clicking btnOk both call doOk, so either gesture
            // confirms through one method.
            remark.EnterPress += new System.EventHandler<EnterPressEventArgs>(Action.doOk);
            btnOk.Click += new EventHandler(Action.doOk);
        }
    }
} 
