namespace Galbenia.Web.Framework.Models.Server {
    /// <summary>
    /// Where an advice runs relative to the target method.
    /// </summary>
    public enum AdviceKind {
        Before,
        After,
        Around,
    }
}
