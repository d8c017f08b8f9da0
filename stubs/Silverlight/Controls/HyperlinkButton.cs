// Stands in for the Silverlight runtime's HyperlinkButton, which WPF lacks: a button shown as a
// link that raises Click; the client's pages set its content and colours and handle the click.
// Here it is WPF's Button, drawn as a button.
namespace System.Windows.Controls
{
    public class HyperlinkButton : Button
    {
    }
}
