/*
 * Wires four generated buttons to DztUsedFormAction click handlers. The form keeps no fields, so
 * after setup the buttons are reachable only through those handlers.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.WebShop
{
    public class DztUsedFormForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // All four buttons are fetched before base.Action is cast. The cast throws
            // InvalidCastException if this form is paired with any other action type.
            Button button1 = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            DztUsedFormAction action = (DztUsedFormAction)base.Action;
            button1.Click += new EventHandler(action.DownDztOrderClick);
            button2.Click += new EventHandler(action.DownFeeOrderClick);
            button3.Click += new EventHandler(action.UpPtypeCodeClick);
            button4.Click += new EventHandler(action.UpPtypeQtyClick);
        }
    }
}
