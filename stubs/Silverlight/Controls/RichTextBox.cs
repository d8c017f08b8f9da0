// Stands in for the Silverlight runtime: Silverlight's RichTextBox holds its paragraphs itself
// (Blocks), where WPF's holds them in its Document.
using System.Windows.Controls;
using System.Windows.Documents;

// In the global namespace, as the other extension members of this stand-in are.
public static class SilverlightRichTextBox
{
    extension(RichTextBox box)
    {
        /// <summary>
        /// The paragraphs the box shows.
        /// </summary>
        public BlockCollection Blocks
        {
            get { return box.Document.Blocks; }
        }
    }
}
