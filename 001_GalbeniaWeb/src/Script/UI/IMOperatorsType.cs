/*
 * Instant messaging operators with Others as the catch-all, and QQ, being zero, is the default.
 */
namespace Galbenia.Web.Script.UI {
    public enum IMOperatorsType { QQ, EnterpriseQQ, AliIM, Others }
}
