namespace Galbenia.Windows.Common
{
    /// <summary>
    /// A control that shows that the client is waiting: Start shows it with a status and a title,
    /// Stop ends the display.
    /// </summary>
    public interface IWaitingControl
    {
        void Start(string status, string title);

        void Stop();
    }
}
