/*
 * Eight popup placement values, and LeftTop, being zero, is the default for unset fields.
 */
namespace Galbenia.Web.Script.Content {
    public enum PopupLocation { LeftTop, RightTop, LeftBottom, RightBottom, TopLeft, TopRight, BottomLeft, BottomRight}
}
