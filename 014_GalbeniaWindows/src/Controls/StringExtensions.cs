namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// String helpers the client's pages call on their values.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The first length characters of value (all of it when it is shorter).
        /// </summary>
        public static string Left(this string value, int length)
        {
            return value.Length > length ? value.Substring(0, length) : value;
        }
    }
}
