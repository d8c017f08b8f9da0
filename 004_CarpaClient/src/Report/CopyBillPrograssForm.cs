using Galbenia.Windows.Controls;

namespace CarpaClient.Report
{
    /// <summary>
    /// The progress of the course report's bill copy: a modal bar that SetMessage moves to the
    /// bill being copied out of the bills chosen; the report closes it when the copy ends.
    /// </summary>
    public class CopyBillPrograssForm : Form
    {
        readonly System.Windows.Controls.ProgressBar bar = new System.Windows.Controls.ProgressBar { Width = 300, Height = 20, Minimum = 0 };

        public CopyBillPrograssForm()
        {
            Content = bar;
        }

        /// <summary>
        /// Shows that the index-th of count bills is being copied.
        /// </summary>
        public void SetMessage(int count, int index)
        {
            bar.Maximum = count;
            bar.Value = System.Math.Min(index, count);
        }
    }
}
