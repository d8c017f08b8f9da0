/*
 * Two layout directions, Horz and Vert, and Horz, being zero, is the default.
 */
namespace Galbenia.Web.Script.UI {
    public enum LayoutDirection { Horz, Vert }
}
