/*
 * Connects this form's controls to an AtypeStartBaseAction. InitializeAction fetches fourteen
 * named controls into internal fields and casts the form's Action. It then attaches the action's
 * methods to the form's Loading event, to mouse-enter and double-click on grid rows, and to the
 * clicks of three buttons. The print, report, spacer and layer controls are only stored; none of
 * them gets a handler in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Service;

namespace CarpaClient.Service
{
    public class AtypeStartBaseForm:Form
    {
        #region [InitializeAction]

        /// <summary>
        /// type, parid and editStartEnabled are HiddenField controls; they are fetched like the
        /// visible ones but receive no events here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.HiddenField editStartEnabled;
        internal Galbenia.Windows.Controls.Label DisplayTitle;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.TextLabel stypename;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction btnreportAction;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.XWNextLayerButton layername;
        internal Galbenia.Windows.Controls.Button serachbtn;
        internal Galbenia.Windows.Controls.Button showini;
        internal Galbenia.Windows.Controls.Button modifyStart;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.editStartEnabled = this.GetControl<Galbenia.Windows.Controls.HiddenField>("editStartEnabled");
            this.DisplayTitle = this.GetControl<Galbenia.Windows.Controls.Label>("DisplayTitle");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypename = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stypename");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnreportAction = this.GetControl<Galbenia.Windows.Controls.ReportAction>("btnreportAction");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.layername = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("layername");
            this.serachbtn = this.GetControl<Galbenia.Windows.Controls.Button>("serachbtn");
            this.showini = this.GetControl<Galbenia.Windows.Controls.Button>("showini");
            this.modifyStart = this.GetControl<Galbenia.Windows.Controls.Button>("modifyStart");
            // If Action is not an AtypeStartBaseAction the cast throws, and none of the
            // subscriptions below take place.
            AtypeStartBaseAction action = ((AtypeStartBaseAction)(this.Action));
            // doFormLoading only runs for Loading events raised after this subscription, so it
            // misses any raised before InitializeAction runs.
            this.Loading += new System.EventHandler(action.doFormLoading);
            // RowMouseEnter uses EventHandler with DataGridRowMouseEnterEventArgs, so
            // doRowMouseEnter must accept that argument type. The double-click on the next line
            // uses plain EventHandler.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            // Each button has its own handler; none of these three methods is shared with a grid
            // event.
            this.serachbtn.Click += new System.EventHandler(action.doStypeSelect);
            this.showini.Click += new System.EventHandler(action.doshowini);
            this.modifyStart.Click += new System.EventHandler(action.doEditStart);
        }

        #endregion
    }
}
