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

        /// <summary>
        /// The format with its {0}, {1}, ... filled in from args (String.Format).
        /// </summary>
        public static string Formats(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static string FormatString(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }

    /// <summary>
    /// Helpers the client's pages call on the controls they look up.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// The control a form's FindControl found or, when the form has none of that name, a new
        /// one that stands on no form, so that what is set on it changes nothing:
        /// form.FindControl&lt;MenuItem&gt;("btnImport").MaybeNull().IsEnabled = false.
        /// </summary>
        public static T MaybeNull<T>(this T control) where T : class, new()
        {
            return control ?? new T();
        }
    }
}
