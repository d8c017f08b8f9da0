using Galbenia.Windows.Controls;

namespace GraspControls
{
    public class GraspButton : Button
    {
    }
}
