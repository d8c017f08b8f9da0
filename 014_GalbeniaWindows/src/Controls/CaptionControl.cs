namespace Galbenia.Windows.Controls
{
    /// <summary>The caption bar of a form's part: its header over the part's controls.</summary>
    public class CaptionControl : System.Windows.Controls.HeaderedContentControl
    {
    }
}
