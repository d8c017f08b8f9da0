/*
 * Connects a titled grid, a print button, a report action and a print panel to the action. The
 * form's Loading event calls doLoading, and the unnamed button calls doQuery. A row double-click
 * and btnOutDetail both call doOutDetail. PrintBtn, report and printPannel are only looked up and
 * get no handlers here.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    public class StypeMovePtypeDetailForm : Form
    {
        #region 布局
        internal Label lblTitle;
        internal XWGrid grid;
        internal XWPrintButton PrintBtn;
        internal ReportAction report;
        internal HSpacer printPannel;
        internal Button btnOutDetail;

        protected override void InitializeAction()
        {
            lblTitle = this.GetControl<Label>("lblTitle");
            grid = this.GetControl<XWGrid>("grid");
            PrintBtn = this.GetControl<XWPrintButton>("PrintBtn");
            report = this.GetControl<ReportAction>("report");
            printPannel = this.GetControl<HSpacer>("printPannel");
            Button __button1 = this.GetControl<Button>("__button1");
            btnOutDetail = this.GetControl<Button>("btnOutDetail");
            StypeMovePtypeDetailAction action = (StypeMovePtypeDetailAction)this.Action;

            #region 事件挂钩
            // This is the only handler attached to the form itself rather than to a child control.
            this.Loading += new EventHandler(action.doLoading);
            // Sharing doOutDetail with btnOutDetail gives two routes into one handler, so a change
            // to it affects both.
            grid.RowDoubleClick += new EventHandler(action.doOutDetail);

            __button1.Click += new EventHandler(action.doQuery);
            btnOutDetail.Click += new EventHandler(action.doOutDetail);
            #endregion
        }
        #endregion

        public StypeMovePtypeDetailForm()
        {
        }
    }
}
