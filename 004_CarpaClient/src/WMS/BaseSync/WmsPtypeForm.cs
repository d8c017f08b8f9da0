/*
 * Binds an RFGrid, a print button, a spacer named printPannel and four buttons. It routes btnSync
 * to doSync, btnDelSync to doDelSync, btnShowAll to doShowAll and btnShowNotUpload to
 * doShowNotUpload on the WmsPtypeAction. The print button and the grid get no handlers here.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;

namespace CarpaClient.WMS.BaseSync
{
    public class WmsPtypeForm : Form
    {
        internal RFGrid grid;

        internal XWPrintButton btnPrint;

        internal HSpacer printPannel;

        internal Button btnSync;

        internal Button btnDelSync;

        internal Button btnShowAll;

        internal Button btnShowNotUpload;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<RFGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnSync = base.GetControl<Button>("btnSync");
            this.btnDelSync = base.GetControl<Button>("btnDelSync");
            this.btnShowAll = base.GetControl<Button>("btnShowAll");
            this.btnShowNotUpload = base.GetControl<Button>("btnShowNotUpload");
            // Each of the four buttons has its own handler and none is shared, so changing one
            // action method affects only its button on this form.
            WmsPtypeAction action = (WmsPtypeAction)base.Action;
            this.btnSync.Click += new EventHandler(action.doSync);
            this.btnDelSync.Click += new EventHandler(action.doDelSync);
            this.btnShowAll.Click += new EventHandler(action.doShowAll);
            this.btnShowNotUpload.Click += new EventHandler(action.doShowNotUpload);
        }
    }
}
