// Stand-in for Beetle.Sl.EditorControl (see ../../README.md, Stand-ins): a third-party Silverlight
// rich-text editor. This one edits in WPF's RichTextBox and gives its content as XAML, as the
// mail page reads it (Editor.Xaml).
using System.Windows.Controls;
using System.Windows.Markup;

namespace Beetle.Sl.EditorControl
{
    public class Editor : UserControl
    {
        readonly RichTextBox box = new RichTextBox();

        public Editor()
        {
            Content = box;
        }

        /// <summary>
        /// The edited content, as the XAML of its document.
        /// </summary>
        public string Xaml
        {
            get { return XamlWriter.Save(box.Document); }
        }
    }
}
