/*
 * Four roll directions, and Up is zero, so an unset value means Up.
 */
namespace Galbenia.Web.Script.Content {
    public enum RollDirection { Up, Down, Left, Right };
}
