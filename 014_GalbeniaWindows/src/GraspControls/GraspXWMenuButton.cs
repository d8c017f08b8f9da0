using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The XWMenuButton of the GraspControls pages.
    /// </summary>
    public class GraspXWMenuButton : XWMenuButton
    {
    }
}
