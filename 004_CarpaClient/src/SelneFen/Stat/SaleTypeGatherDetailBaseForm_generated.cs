/*
 * Declares the fourteen controls of the sale-type gather detail form as internal fields, each null
 * until InitializeAction fills it by a name lookup.
 */
namespace SelneFen.Stat
{
    public partial class SaleTypeGatherDetailBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField userCode;
        
        internal Galbenia.Windows.Controls.HiddenField fullName;
        
        internal Galbenia.Windows.Controls.HiddenField billType;
        
        internal Galbenia.Windows.Controls.HiddenField inputType;
        
        internal Galbenia.Windows.Controls.Label lblReport;
        
        internal Galbenia.Windows.Controls.Label lblData;
        
        internal CarpaClient.Controls.RFGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// tReport is the one field of type ReportAction; InitializeAction subscribes the action's
        /// master-data handler to its GetMasterData event.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction tReport;
        
        internal Galbenia.Windows.Controls.Button btnRed;
        
        internal Galbenia.Windows.Controls.Button btnShowBill;
        
        internal Galbenia.Windows.Controls.Button btnBillType;
        
        internal Galbenia.Windows.Controls.Button btnFilter;
        
        internal Galbenia.Windows.Controls.Button btnOrder;
    }
}
