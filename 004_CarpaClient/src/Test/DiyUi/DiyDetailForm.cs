/*
 * Looks up three text edits, a detail grid and two labels by name and keeps them in internal
 * fields. No events are subscribed, so this method attaches no behavior to the form.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Test.DiyUi
{
    public class DiyDetailForm : Form
    {
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.username = base.GetControl<TextEdit>("username");
            this.orderid = base.GetControl<TextEdit>("orderid");
            this.comment = base.GetControl<TextEdit>("comment");
            this.diydetailgrid = base.GetControl<XWGrid>("diydetailgrid");
            this.counttotal = base.GetControl<Label>("counttotal");
            this.pricetotal = base.GetControl<Label>("pricetotal");

            // The cast throws InvalidCastException when the form's Action is some other type.
            DiyDetailAction action = (DiyDetailAction) base.Action;
        }
        
        internal TextEdit username;

        internal TextEdit orderid;

        internal TextEdit comment;

        internal XWGrid diydetailgrid;

        internal Label counttotal;

        internal Label pricetotal;
    }
}
