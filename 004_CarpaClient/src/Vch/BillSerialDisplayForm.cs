/*
 * Looks up a label and a grid into fields for its action to use; unlike the other forms, it
 * attaches no event handlers at all.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System;
using Galbenia.Windows;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Vch
{
    public class BillSerialDisplayForm : Form
    {
        internal Label SerialCount;
        internal XWGrid Grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            SerialCount = GetControl<Label>("SerialCount");
            Grid = GetControl<XWGrid>("Grid");
            BillSerialDisplayAction action = (BillSerialDisplayAction)Action;
        }

        public BillSerialDisplayForm()
        {
        }
    }
}
