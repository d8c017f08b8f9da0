using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class FactStocksDistributeForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HPanel HPanel; 
        internal Galbenia.Windows.Controls.XWGrid grid; 
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint; 
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        protected override void InitializeAction()
        {
            this.HPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            FactStocksDistributeAction action = (FactStocksDistributeAction)this.Action;
        }
    }

    public class VirtualStcokItemQueryForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid; 
        internal Galbenia.Windows.Controls.HPanel freeitem; 
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.freeitem = base.GetControl<Galbenia.Windows.Controls.HPanel>("freeitem");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            VirtualStcokItemQueryAction action = (VirtualStcokItemQueryAction)this.Action;
        }
    }
}
