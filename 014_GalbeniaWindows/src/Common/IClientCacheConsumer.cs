namespace Galbenia.Windows.Common
{
    /// <summary>
    /// A holder of a value that the server caches for the client under the holder's name; the
    /// client hands each value it receives to its holder.
    /// </summary>
    public interface IClientCacheConsumer
    {
        void SetData(object value);
    }
}
