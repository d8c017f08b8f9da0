/*
 * Wires an edit layout with fullname, barcode and remark text boxes and btnOk to ColorEditAction.
 * OnFormLoaded runs when the form loads and barcodeChanged on each barcode change. doOk runs both
 * when Enter is pressed in remark and when btnOk is clicked, so the two ways of confirming share
 * one handler.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
    public class ColorEditForm : Form {
        internal TextEdit fullname;

        internal TextEdit barcode;

        internal TextEdit remark;

        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.fullname = this.GetControl<TextEdit>("fullname");
            this.barcode = this.GetControl<TextEdit>("barcode");
            this.remark = this.GetControl<TextEdit>("remark");
            this.btnOk = this.GetControl<Button>("btnOk");
            ColorEditAction Action = (ColorEditAction)this.Action;
            this.Loaded += new System.EventHandler(Action.OnFormLoaded);
            this.barcode.Change += new System.EventHandler(Action.barcodeChanged);
            ((Galbenia.Windows.Controls.TextEditBase)(this.remark)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(Action.doOk);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(Action.doOk);
        }
    }
}
