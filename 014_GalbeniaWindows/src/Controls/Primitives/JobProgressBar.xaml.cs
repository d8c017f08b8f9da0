/*
 * Runs a status panel with a spinner, a status label and a growing log memo. Start shows the panel
 * and starts the spinner. Stop only halts the spinner, so callers call Hide separately to collapse
 * the panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Controls.Primitives
{
    internal partial class JobProgressBar : UserControl
    {
        public JobProgressBar()
        {
            InitializeComponent();
        }

        public void Start(string status)
        {
            if (string.IsNullOrEmpty(status))
            {
                // An empty status is rejected here too, not only null, even though the exception
                // type names null.
                throw new ArgumentNullException("status");
            }

            this.Visibility = Visibility.Visible;
            UpdateStatus(status);

            LoadingSpin.Start();
        }

        public void UpdateStatus(string status)
        {
            // For example "Loading" is shown as "Loading...".
            StatusLabel.Text = status + "...";
        }

        public void AddLog(string message)
        {
            // The length is taken before appending, so it marks where the new message begins.
            int memoLength = this.MemoEdit.Text.Length;
            if (memoLength > 0)
            {
                message = Environment.NewLine + message;
            }

            this.MemoEdit.Text = this.MemoEdit.Text + message;
            if (memoLength > 0)
            {
                // The 2 skips a two-character Windows line break ("\r\n"), so the caret lands on
                // the first character of the new message. For example, memo "abc" has length 3 and
                // the caret goes to 5.
                this.MemoEdit.SelectionStart = memoLength + 2;
            }
        }

        public void Stop()
        {
            LoadingSpin.Stop();
        }

        public void Hide()
        {
            this.Visibility = Visibility.Collapsed;
        }
    }
}
