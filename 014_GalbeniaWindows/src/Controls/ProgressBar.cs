namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The framework's progress bar: a bar from Minimum to Maximum at Value.
    /// </summary>
    public class ProgressBar : System.Windows.Controls.ProgressBar
    {
    }
}
