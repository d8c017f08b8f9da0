/*
 * Casts the form's Action to SelVipCardPhotoAction and wires no controls or events. The cast
 * throws InvalidCastException if Action is of another type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class SelVipCardPhotoForm : Galbenia.Windows.Controls.Form {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            SelVipCardPhotoAction __action = ((SelVipCardPhotoAction)(this.Action));
        }
    }
}
