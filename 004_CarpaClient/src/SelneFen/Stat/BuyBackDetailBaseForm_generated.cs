/*
 * Declares the buy-back detail form's controls as internal fields; all nine are reference types
 * and stay null until InitializeAction assigns them, so code that runs earlier sees null.
 */
namespace SelneFen.Stat
{
    public partial class BuyBackDetailBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label llable;
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        /// <summary>
        /// Typed as RFGrid, not XWGrid, so InitializeAction asks GetControl for that type.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnRed;
        
        internal Galbenia.Windows.Controls.Button btnShowBill;
        
        internal Galbenia.Windows.Controls.Button btnFilter;
    }
}
