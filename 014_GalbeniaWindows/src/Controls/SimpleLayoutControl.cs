namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A panel of a form laid out as a column, as VPanel.
    /// </summary>
    public class SimpleLayoutControl : VPanel
    {
    }
}
