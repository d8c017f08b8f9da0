using System.Diagnostics;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A button that opens the web page at Url when it has no handler of its own.
    /// </summary>
    public class LinkButton : Button
    {
        public string Url { get; set; }

        protected override void OnDefaultClick()
        {
            if (!string.IsNullOrEmpty(Url)) Process.Start(new ProcessStartInfo(Url) { UseShellExecute = true });
        }
    }
}
