/*
 * Stores the update-item-value form's main panel and OK button, and routes the button's click to
 * the action's btnOk handler, which shares the button's field name.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
    public class UpdateItemValueForm : Form {
        internal VPanel mainpanel;
        internal Button btnOk;

        protected override void InitializeAction() {
            mainpanel = GetControl<VPanel>("mainpanel");
            btnOk = GetControl<Button>("btnOk");
            UpdateItemValueAction action = (UpdateItemValueAction)Action;
            btnOk.Click += action.btnOk;
        }
    }
}
