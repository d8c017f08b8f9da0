/*
 * Holds the multi-stock line form's panel, hint label, grid and print button; each is null until
 * InitializeAction assigns it.
 */
namespace SelneFen.Stock
{
    public partial class MultStockLineForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HPanel HPanel;
        
        internal Galbenia.Windows.Controls.TextLabel strhint;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
    }
}
