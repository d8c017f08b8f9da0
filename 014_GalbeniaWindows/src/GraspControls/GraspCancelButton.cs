using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The CancelButton of the GraspControls pages.
    /// </summary>
    public class GraspCancelButton : CancelButton
    {
    }
}
