/*
 * Looks up the QRData text edit by name during InitializeAction and keeps it in an internal field.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;
using Newtonsoft.Json;
using Carpa;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient
{
    public class QRScanForm:Form
    {
        internal Galbenia.Windows.Controls.TextEdit QRData;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.QRData = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QRData");
            // The cast throws InvalidCastException unless Action is a QRScanAction or derives from
            // it.
            global::CarpaClient.QRScanAction __action = (global::CarpaClient.QRScanAction)this.Action;
        }
    }
}
