namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A bordered group of controls under its caption, laid out as a column.
    /// </summary>
    public class GroupPanel : VPanel
    {
        public GroupPanel()
        {
            ShowBorder = true;
        }
    }
}
