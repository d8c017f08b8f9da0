namespace Galbenia.Windows.Common
{
    /// <summary>
    /// A shown progress display: a status line and a bar from 0 to Maximum.
    /// </summary>
    public interface IWaitingProgressor
    {
        double Maximum { get; set; }

        double Value { get; set; }

        void UpdateStatus(string status);

        void Hide();
    }
}
