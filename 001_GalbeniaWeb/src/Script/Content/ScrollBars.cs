/*
 * Scroll bar choices, and None is zero, so an unset value shows no scroll bars.
 */
namespace Galbenia.Web.Script.Content {
    public enum ScrollBars { None, Horizontal, Vertical, Both }
}
