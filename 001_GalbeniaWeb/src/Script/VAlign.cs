/*
 * Vertical alignment choices, and Top, being zero, is the default.
 */
namespace Galbenia.Web.Script
{
	public enum VAlign
	{
		Top,
		Middle,
		Bottom
	}
}
