namespace Galbenia.Windows.Common
{
    /// <summary>
    /// String tests of the client on values of any type.
    /// </summary>
    public static class CustomString
    {
        /// <summary>
        /// True for null, DBNull and a value whose text is empty or only white space.
        /// </summary>
        public static bool Empty(object value)
        {
            return value == null || value is System.DBNull || string.IsNullOrWhiteSpace(value.ToString());
        }
    }
}
