/*
 * Looks up a label, a grid and four buttons by name and sends their events to EmpHkLineAction
 * handlers. The label and the grid stay in internal fields, while the buttons are only wired.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;

namespace CarpaClient.Account
{
    public class EmpHkLineForm : Form
    {
        internal Label repLable;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            this.repLable = base.GetControl<Label>("repLable");
            this.grid = base.GetControl<XWGrid>("grid");
            Button btnSort = base.GetControl<Button>("__button1");
            Button btnFilter = base.GetControl<Button>("__button2");
            Button btnHk = base.GetControl<Button>("__button3");
            Button btnDetail = base.GetControl<Button>("__button4");

            EmpHkLineAction action = (EmpHkLineAction)this.Action;
            // The row double-click and btnDetail share doShowDetail, so the handler must accept
            // either sender.
            this.grid.RowDoubleClick += action.doShowDetail;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            btnSort.Click += action.doSort;
            btnFilter.Click += action.doFilter;
            btnHk.Click += action.doShowHk;
            btnDetail.Click += action.doShowDetail;
        }
    }
}
