/*
 * Declares the thirteen controls of the out-stock progress input form as internal fields; all are
 * reference types and read as null until InitializeAction assigns them.
 */
namespace SelneFen.Stock
{
    public partial class QueryOutStockProgress_InputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        /// <summary>
        /// startdate and enddate are DateEdit inputs here, unlike the Label fields of the same
        /// names in the buy and buy-back forms.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit btype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit dealbtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit billTypeName;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
    }
}
