namespace Galbenia.Windows.Controls
{
    /// <summary>The status bar along the bottom of the main form.</summary>
    public class StatusBar : System.Windows.Controls.Primitives.StatusBar
    {
    }
}
