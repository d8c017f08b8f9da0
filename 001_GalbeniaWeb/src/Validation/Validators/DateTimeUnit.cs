/*
 * Date-time units from Second to Year, and None, being zero, is the default.
 */
namespace Galbenia.Web.Validation.Validators {
	public enum DateTimeUnit { None, Second, Minute, Hour, Day, Month, Year }
}
