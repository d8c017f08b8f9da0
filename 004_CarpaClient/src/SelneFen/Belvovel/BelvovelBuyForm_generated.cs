/*
 * Holds the buy form's controls as fields; each one stays null until InitializeAction assigns it
 * from a name lookup.
 */
namespace SelneFen.Belvovel
{
    public partial class BelvovelBuyForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWGrid grid2;
    }
}
