/*
 * Three matching modes for marking a menu link active, and Equals, being zero, is the default.
 */
namespace Galbenia.Web.Script.Content {
    public enum MenuLinkActiveType { Equals, StartsWith, SameDir }
}
