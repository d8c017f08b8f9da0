/*
 * Fetches a panel, a grid and print controls by name into internal fields. Its only wiring is the
 * form's Loading event, which goes to StockDistributeAction.DoFormLoading.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MyMath = System.Math;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    public class StockDistributeForm : Form
    {
        internal HPanel HPanel;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            // The field is named like its type HPanel; the generic argument still resolves to the
            // type.
            this.HPanel = this.GetControl<HPanel>("HPanel");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            StockDistributeAction act = (StockDistributeAction)this.Action;
            this.Loading += new EventHandler(act.DoFormLoading);
        }
        #endregion

    }
}
