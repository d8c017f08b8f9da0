using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The base-info class tree of the report pages, as XWBaseInfoTreeView.
    /// </summary>
    public class GraspBaseInfoTreeView : XWBaseInfoTreeView
    {
    }
}
