using Galbenia.Windows.Controls;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient
{
    /// <summary>
    /// A message shown when a page's work is done, and what follows once the user closes it: the
    /// page closes, confirms (Ok), or its grid reloads.
    /// </summary>
    public class MessageBoxDelegate
    {
        public void doMessageBoxDelegateClose(string message, Form form)
        {
            MessageBox.Show(message, () => form.Close());
        }

        public void doMessageBoxDelegateOk(string message, Form form)
        {
            MessageBox.Show(message, () => form.DoOk());
        }

        public void doMessageBoxRefreshGrid(string message, DataGrid grid)
        {
            MessageBox.Show(message, () =>
            {
                if (grid.HasPager) grid.Pager.RefreshPage();
            });
        }
    }
}
