/*
 * Wires a report form to SendGoodsStatBtypeLineAction: InitializeAction fetches ten named
 * controls, keeps nine of them in internal fields, and makes six event subscriptions into the
 * action. The unit drop-down, the grid's row mouse-enter, double-click and row-rendering events,
 * and two buttons all reach the action, while the labels, panel, print button, ReportAction and
 * spacer get no handler here. The detail handler doShowDetail is reached from two places, a grid
 * double-click and the btnMx button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Stat
{
    public class SendGoodsStatBtypeLineForm : Form
    {
        protected override void InitializeAction()
        {
            // Each lookup casts whatever control is registered under the given name; a control of
            // another type throws InvalidCastException here, while a null result fails only later,
            // when an event is attached to it.
            this.lblReport = (global::Galbenia.Windows.Controls.Label)base.GetControl("lblReport");
            this.SaleH = (global::Galbenia.Windows.Controls.HPanel)base.GetControl("SaleH");
            this.lbldata = (global::Galbenia.Windows.Controls.Label)base.GetControl("lbldata");
            this.unit = (global::Galbenia.Windows.Controls.DropDownEdit)base.GetControl("unit");
            this.grid = (global::Galbenia.Windows.Controls.XWGrid)base.GetControl("grid");
            this.btnPrint = (global::Galbenia.Windows.Controls.XWPrintButton)base.GetControl("btnPrint");
            this.tReport = (global::Galbenia.Windows.Controls.ReportAction)base.GetControl("tReport");
            this.printPannel = (global::Galbenia.Windows.Controls.HSpacer)base.GetControl("printPannel");
            // __button1 lives in a local rather than a field, so its Click subscription to
            // doGridPagerRefresh is the only reference this method leaves to it.
            global::Galbenia.Windows.Controls.Button __button1 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button1");
            this.btnMx = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnMx");
            SendGoodsStatBtypeLineAction action = ((SendGoodsStatBtypeLineAction)(this.Action));
            this.unit.Change += new System.EventHandler(action.doonchange);
            this.grid.RowMouseEnter += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // NonNextLayerDoubleClick and btnMx.Click both use the plain EventHandler signature,
            // which is why the single method doShowDetail can serve both events.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            // RowRendering passes DataGridRowRenderingEventArgs, so doRending must keep that
            // argument type for this subscription to compile.
            this.grid.RowRendering += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            __button1.Click += new System.EventHandler(action.doGridPagerRefresh);
            this.btnMx.Click += new System.EventHandler(action.doShowDetail);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.Label lblReport;

        internal global::Galbenia.Windows.Controls.HPanel SaleH;

        internal global::Galbenia.Windows.Controls.Label lbldata;

        internal global::Galbenia.Windows.Controls.DropDownEdit unit;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal global::Galbenia.Windows.Controls.ReportAction tReport;

        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        internal global::Galbenia.Windows.Controls.Button btnMx;

        #endregion
    }
}
