/*
 * Holds the DIY history form's title label and grid, both null until InitializeAction sets them.
 */
namespace SelneFen.Test.DIYsys
{
    public partial class DiyHistoryForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label titleLable;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
