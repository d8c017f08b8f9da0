/*
 * Internal formatter contract in which Format converts a value and GetCustomFormat returns a
 * format string for it.
 */
namespace Galbenia.Web.UI.Report {
	internal interface IDataFormatter {
		object Format(object value);
		string GetCustomFormat(object value);
	}
}
