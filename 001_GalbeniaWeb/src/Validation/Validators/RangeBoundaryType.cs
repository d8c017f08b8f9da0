/*
 * Range boundary handling as Ignore, Inclusive or Exclusive, and Ignore, being zero, is the
 * default.
 */
namespace Galbenia.Web.Validation.Validators {
	public enum RangeBoundaryType { Ignore, Inclusive, Exclusive }
}
