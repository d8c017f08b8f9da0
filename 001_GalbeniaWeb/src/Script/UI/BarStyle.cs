/*
 * Two bar styles, Normal and Glass, and Normal, being zero, is the default.
 */
namespace Galbenia.Web.Script.UI {
    public enum BarStyle { Normal, Glass }
}
