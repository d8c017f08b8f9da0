using System.Windows;
using System.Windows.Controls;

namespace Galbenia.Windows.Controls.Primitives
{
    /// <summary>
    /// The text box inside a memo editor: several lines, wrapped, scrolled.
    /// </summary>
    public class InnerMemoEdit : TextBox
    {
        public InnerMemoEdit()
        {
            AcceptsReturn = true;
            TextWrapping = TextWrapping.Wrap;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }
    }
}
