/*
 * Three drop-down styles, and DropDown, being zero, is the default.
 */
namespace Galbenia.Web.Script.UI {
    public enum DropDownStyle { DropDown, DropDownList, DropDownEdit }
}
