/*
 * Gets the controls of a staff commission reference screen by name and sends their events to a
 * StaffCommissionReferenceAction, which does the real work. InitializeAction first fills the
 * fields, then casts the form's Action and subscribes the handlers. The order matters because
 * every subscription reads a field set above it. Two of the buttons are kept only in locals, so
 * after setup their Click subscriptions are the only link to them. A double-click on a grid row
 * and a click on __button2 both run doLiftMx.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stat
{
    public class StaffCommissionReferenceForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField billType;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnBillType;

        /// <summary>
        /// The debugger treats this method as non-user code, so Just My Code stepping passes over
        /// it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The __button1 control is kept in a local and not in a field, so no other code in the
            // form can reach it. Its one use is the Click subscription to doInput below.
            Galbenia.Windows.Controls.Button 卍btnInput卍button = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
            Galbenia.Windows.Controls.Button 卍btnLiftMx卍button = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // The cast throws InvalidCastException if Action is any other type, and then none of
            // the handlers below are attached.
            StaffCommissionReferenceAction action = (StaffCommissionReferenceAction)this.Action;
            // doLiftMx is also bound to the __button2 Click below. If the handler needs to know
            // which source fired, only its sender argument can tell them apart.
            this.grid.RowDoubleClick += new System.EventHandler(action.doLiftMx);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doMouseEnter);
            卍btnInput卍button.Click += new System.EventHandler(action.doInput);
            this.btnBillType.Click += new System.EventHandler(action.doBillType);
            卍btnLiftMx卍button.Click += new System.EventHandler(action.doLiftMx);
        }

        public StaffCommissionReferenceForm()
        {
        }
    }
}
