/*
 * Declares the twenty-five controls of the stock age input form as internal fields, each null
 * until InitializeAction assigns it from a name lookup.
 */
namespace SelneFen.Stock
{
    public partial class StockAgeInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        /// <summary>
        /// The form has an end date edit but no start date field, unlike the out-stock progress
        /// input form.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        
        /// <summary>
        /// The three RadioButton fields all route their clicks to the same doByChange handler in
        /// InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton rdoByStock;
        
        internal Galbenia.Windows.Controls.RadioButton rdoByStype;
        
        internal Galbenia.Windows.Controls.RadioButton rdoByCompany;
        
        /// <summary>
        /// The NumberEdit fields run from d2 to d11 with no d1; InitializeAction looks each one up
        /// by a name string equal to the field name.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit d2;
        
        internal Galbenia.Windows.Controls.NumberEdit d3;
        
        internal Galbenia.Windows.Controls.NumberEdit d4;
        
        internal Galbenia.Windows.Controls.NumberEdit d5;
        
        internal Galbenia.Windows.Controls.NumberEdit d6;
        
        internal Galbenia.Windows.Controls.NumberEdit d7;
        
        internal Galbenia.Windows.Controls.NumberEdit d8;
        
        internal Galbenia.Windows.Controls.NumberEdit d9;
        
        internal Galbenia.Windows.Controls.NumberEdit d10;
        
        internal Galbenia.Windows.Controls.NumberEdit d11;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
    }
}
