using Galbenia.Windows.Controls;

namespace GraspControls
{
    public class GraspCancelButton : CancelButton
    {
    }
}
