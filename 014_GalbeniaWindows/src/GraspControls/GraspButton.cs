using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The Button of the GraspControls pages.
    /// </summary>
    public class GraspButton : Button
    {
    }
}
