/*
 * Holds no controls and wires no events; InitializeAction only casts Action to
 * DoProduceModelSelBillAction, which throws InvalidCastException for any other action type.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System;
using Galbenia.Windows;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Vch
{
    public class DoProduceModelSelBillForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            DoProduceModelSelBillAction action = (DoProduceModelSelBillAction)Action;
        }

        public DoProduceModelSelBillForm()
        {
        }
    }
}
