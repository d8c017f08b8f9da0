using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The XWPrintButton of the GraspControls pages.
    /// </summary>
    public class GraspXWPrintButton : XWPrintButton
    {
    }
}
