namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A control that frees what it holds (timers, handlers) when its form closes.
    /// </summary>
    public interface IControlDispose
    {
        void Dispose();
    }
}
