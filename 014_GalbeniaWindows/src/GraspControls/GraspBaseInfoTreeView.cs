using Galbenia.Windows.Controls;

namespace GraspControls
{
    public class GraspBaseInfoTreeView : XWBaseInfoTreeView
    {
    }
}
