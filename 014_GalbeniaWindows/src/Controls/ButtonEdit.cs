namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A text editor with a button at its right; clicking it raises ButtonClick.
    /// </summary>
    public class ButtonEdit : Primitives.ButtonEditBase
    {
    }
}
