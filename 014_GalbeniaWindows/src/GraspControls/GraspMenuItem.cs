using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The MenuItem of the GraspControls pages.
    /// </summary>
    public class GraspMenuItem : MenuItem
    {
    }
}
