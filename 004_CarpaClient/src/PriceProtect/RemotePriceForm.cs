/*
 * Fetches a grid form's hidden date fields, hint label, print controls and buttons, and routes
 * grid and button events to RemotePriceAction. A row double-click and __button2 both run doMod;
 * __button1, __button3 and __button4 run dodd, doDel and doFilter, and btnImport runs doImport.
 * Each row passes through DORowRender as the grid renders it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 远程改价单窗体
    /// </summary>
    public class RemotePriceForm : Form
    {
        /// <summary>
        /// startdate and enddate are hidden fields with no handler here; other types in the
        /// assembly can read or set them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField startdate;
        internal Galbenia.Windows.Controls.HiddenField enddate;
        internal Galbenia.Windows.Controls.Label hint;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnImport;

        protected override void InitializeAction()
        {
            startdate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("startdate");
            enddate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enddate");
            hint = base.GetControl<Galbenia.Windows.Controls.Label>("hint");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // Four unnamed buttons are fetched into locals and used only for the subscriptions
            // below.
            Galbenia.Windows.Controls.Button addButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button modifyButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button deleteButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button filterButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            btnImport = base.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
            RemotePriceAction action = (RemotePriceAction)base.Action;
            // doMod is attached to the grid and to modifyButton, so one handler serves two
            // senders.
            grid.RowDoubleClick += action.doMod;
            grid.RowRendering += action.DORowRender;
            addButton.Click += action.dodd;
            modifyButton.Click += action.doMod;
            deleteButton.Click += action.doDel;
            filterButton.Click += action.doFilter;
            btnImport.Click += action.doImport;
        }
    }

}
