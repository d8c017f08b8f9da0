using Galbenia.Windows.Controls;

namespace GraspControls
{
    public class GraspXWPrintButton : XWPrintButton
    {
    }
}
