/*
 * Declares the twelve controls of the combination query type detail form as internal fields; each
 * is null until InitializeAction assigns it.
 */
namespace SelneFen.Vch.Combination
{
    public partial class CombinationQueryTypeDetailForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField userCode;
        
        internal Galbenia.Windows.Controls.HiddenField fullName;
        
        internal Galbenia.Windows.Controls.HiddenField billType;
        
        internal Galbenia.Windows.Controls.Label lblReport;
        
        internal Galbenia.Windows.Controls.Label lblData;
        
        /// <summary>
        /// grid is an RFGrid, the type whose RowRendering, RowDoubleClick and RowMouseEnter events
        /// InitializeAction subscribes to.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction tReport;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnFilter;
        
        internal Galbenia.Windows.Controls.Button btnRed;
        
        internal Galbenia.Windows.Controls.Button btnShowBill;
    }
}
