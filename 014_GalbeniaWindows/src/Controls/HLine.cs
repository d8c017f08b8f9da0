using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>A horizontal line across a form.</summary>
    public class HLine : Separator
    {
    }
}
