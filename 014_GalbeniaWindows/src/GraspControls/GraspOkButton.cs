using Galbenia.Windows.Controls;

namespace GraspControls
{
    public class GraspOkButton : OkButton
    {
    }
}
