namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A button of a tool bar.
    /// </summary>
    public class SpeedButton : Button
    {
    }
}
