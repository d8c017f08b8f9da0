/*
 * Scheduler views by Day, Week or Month, and Day, being zero, is the default.
 */
namespace Galbenia.Web.Script.UI {
    public enum SchedulerMode {Day,Week,Month}
}
