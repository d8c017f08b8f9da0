namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A list of tab pages shown one at a time, as PageControl.
    /// </summary>
    public class TabList : PageControl
    {
    }
}
