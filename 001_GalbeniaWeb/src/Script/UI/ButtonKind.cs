/*
 * Button kinds, and None is zero, so an unset value carries no kind.
 */
namespace Galbenia.Web.Script.UI {
	public enum ButtonKind { None, Ok, Cancel }
}
