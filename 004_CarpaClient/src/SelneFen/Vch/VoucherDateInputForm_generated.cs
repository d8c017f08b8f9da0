/*
 * Holds the voucher date form's panel and DateEdit, both null until InitializeAction sets them.
 */
namespace SelneFen.Vch
{
    public partial class VoucherDateInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.DateEdit date;
    }
}
