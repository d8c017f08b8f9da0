/*
 * Gives the print-record query input form its action hook. It declares no control fields and
 * subscribes to no events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.Windows.Browser;

namespace CarpaClient.Print
{
    public class PrintRecordQueryInputForm : Form
    {
        public PrintRecordQueryInputForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            // The cast throws InvalidCastException if the attached action is not a
            // PrintRecordQueryInputAction.
            PrintRecordQueryInputAction action = (PrintRecordQueryInputAction)this.Action;

        }
    }
}
