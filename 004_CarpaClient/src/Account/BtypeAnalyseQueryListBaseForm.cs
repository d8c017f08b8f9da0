/*
 * Looks up the controls of an analysis query list screen by name and connects its two buttons to
 * BtypeAnalyseQueryListBaseAction. btnConfig leads to doInput and btnLine to doShowLine, while the
 * grid, print button, spacer and labels are only stored in internal fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class BtypeAnalyseQueryListBaseForm : Form
    {
        internal Label DateLable;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button btnConfig;
        internal Button btnLine;
        internal Label lblshowmessage;

        public BtypeAnalyseQueryListBaseForm()
        {
        }

        protected override void InitializeAction()
        {
            this.DateLable = this.GetControl<Label>("DateLable");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnConfig = this.GetControl<Button>("btnConfig");
            this.btnLine = this.GetControl<Button>("btnLine");
            this.lblshowmessage = this.GetControl<Label>("lblshowmessage");

            // The cast throws InvalidCastException if the form carries a different action type,
            // and it comes after the lookups because the buttons are read from their fields below.
            BtypeAnalyseQueryListBaseAction action = (BtypeAnalyseQueryListBaseAction)this.Action;
            this.btnConfig.Click += new EventHandler(action.doInput);
            this.btnLine.Click += new EventHandler(action.doShowLine);
        }
    }
}
