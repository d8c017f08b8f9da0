using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The OkButton of the GraspControls pages.
    /// </summary>
    public class GraspOkButton : OkButton
    {
    }
}
