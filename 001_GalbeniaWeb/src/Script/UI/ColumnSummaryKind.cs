/*
 * Two column summary kinds, with None as the zero default and Sum as the only alternative.
 */
namespace Galbenia.Web.Script.UI
{
	public enum ColumnSummaryKind
	{
		None
		, Sum
	}
}
